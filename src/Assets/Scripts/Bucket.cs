/*
 * Picks up a bucket once and clears its sprite, then disables the object after a five-second
 * countdown that Update runs only after Use.
 */
using UnityEngine;

public class Bucket : TextInteractable
{
    private bool activated = false;
    private float cooldown = 5f;

    private void Update()
    {
        if (activated)
        {
            if (cooldown > 0f)
            {
                cooldown -= Time.deltaTime;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public override void Use()
    {
        if (!activated)
        {
            player.AddItem(Item.ItemType.bucket);
            // Clearing the sprite hides the bucket while the object stays active long enough to
            // finish the countdown.
            gameObject.GetComponent<SpriteRenderer>().sprite = null;
            activated = true;
        }
    }
}
