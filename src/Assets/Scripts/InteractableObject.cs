/*
 * Base for objects the player can target with Space. The 2D trigger callbacks register the object
 * with the player on enter, report its current distance on each stay frame, and unregister it on
 * exit. The player keeps only the nearest of these as its target. The base Use unregisters the
 * object and destroys it.
 */
using UnityEngine;

public class InteractableObject : MonoBehaviour
{
    protected PlayerController player;
    protected float distance;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            player = collision.gameObject.GetComponent<PlayerController>();
            // Before the first stay update, distance is still 0 or an old value, so this object
            // wins against a registered one until OnTriggerStay2D reports its real distance.
            player.AddInteractable(this, distance);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && player != null)
        {
            distance = (player.transform.position - gameObject.transform.position).magnitude;
            player.NewDistance(this, distance);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && player != null)
        {
            player.RemoveInteractable(this);
            player = null;
        }
    }

    public virtual void Use()
    {
        player.RemoveInteractable(this);
        Destroy(gameObject);
    }
}
