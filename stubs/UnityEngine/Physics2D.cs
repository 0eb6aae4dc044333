// Stands in for Unity's 2D physics: bodies move by their velocity, boxes send trigger messages.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        private HashSet<BoxCollider2D> touching = new HashSet<BoxCollider2D>();

        private bool Live => enabled && gameObject.activeSelf;

        private bool Touches(BoxCollider2D other)
        {
            Vector3 gap = transform.position - other.transform.position;
            return other != this && other.Live && (isTrigger || other.isTrigger) &&
                Math.Abs(gap.x) < (size.x + other.size.x) / 2 && Math.Abs(gap.y) < (size.y + other.size.y) / 2;
        }

        // Sends this box's object the contacts that begin, go on and end; a disabled box ends them all.
        internal void Contact(List<BoxCollider2D> boxes)
        {
            HashSet<BoxCollider2D> now = Live ? boxes.Where(Touches).ToHashSet() : new HashSet<BoxCollider2D>();
            foreach (BoxCollider2D other in touching.Except(now))
                Send("OnTriggerExit2D", other);
            foreach (BoxCollider2D other in now)
                Send(touching.Contains(other) ? "OnTriggerStay2D" : "OnTriggerEnter2D", other);
            touching = now;
        }

        private void Send(string message, Collider2D other)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                script.Send(message, other);
        }
    }

    internal static class Physics2D
    {
        internal static void Simulate()
        {
            foreach (Rigidbody2D body in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Rigidbody2D>()))
                body.position += body.velocity * Time.deltaTime;

            List<BoxCollider2D> boxes = Engine.objects.SelectMany(o => o.GetComponents<BoxCollider2D>()).ToList();
            foreach (BoxCollider2D box in boxes)
                box.Contact(boxes);
        }
    }
}
