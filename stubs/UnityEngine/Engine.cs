// Stands in for Unity's player loop, input and time: the host sets each frame's input, then runs it.
namespace UnityEngine
{
    public enum KeyCode
    {
        Return, Space, I
    }

    public static class Input
    {
        public static float horizontal;
        public static float vertical;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool anyKeyDown;

        public static float GetAxisRaw(string axisName)
        {
            return axisName == "Horizontal" ? horizontal : vertical;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        // One frame: Start where it is due, FixedUpdate, the physics step, then Update.
        public static void Frame()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in Scripts())
                script.Send("FixedUpdate");
            Physics2D.Simulate();
            foreach (MonoBehaviour script in Scripts())
                script.Send("Update");
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Where(s => s.enabled).ToList();
        }
    }
}
