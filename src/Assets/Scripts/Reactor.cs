/*
 * Runs a three-step puzzle whose progress is a static state shared by every Reactor, so the
 * present and past copies advance together. In state 0 only an oil bucket moves it on, and water
 * or gunpowder buckets are swapped back for an empty bucket. In state 1 the past copy hides the
 * barrels, rubble and doors, reveals the holes and moves to state 2. The present copy only
 * describes the tank.
 */
using UnityEngine;

public class Reactor : TextInteractable
{
    [SerializeField]
    private GameObject barrel1;
    [SerializeField]
    private GameObject barrel2;

    [SerializeField]
    private GameObject hole1;
    [SerializeField]
    private GameObject hole2;
    [SerializeField]
    private GameObject rubble;

    [SerializeField]
    private GameObject door1;
    [SerializeField]
    private GameObject door2;

    [SerializeField]
    private bool presentTime;

    /// <summary>
    /// Shared by all Reactor objects, and GiveOil also advances it by one.
    /// </summary>
    protected static int state = 0;

    public override void Use()
    {
        switch (state)
        {
            case 0:
                if (player.HasItem(Item.ItemType.bucket_oil))
                {
                    text = "It's working, now I just have to activate the Doorcontrols.";
                    player.RemoveItem(Item.ItemType.bucket_oil);
                    state++;
                }
                else if (player.HasItem(Item.ItemType.bucket_water))
                {
                    text = "The Machine just flushed it out of the Tank again.";
                    player.RemoveItem(Item.ItemType.bucket_water);
                    player.AddItem(Item.ItemType.bucket);
                }
                else if (player.HasItem(Item.ItemType.bucket_gunpowder))
                {
                    text = "I heared a Boom but I think the Machine is still working, somehow...";
                    player.RemoveItem(Item.ItemType.bucket_gunpowder);
                    player.AddItem(Item.ItemType.bucket);
                }
                else
                {
                    text = "It doesn't seem to work.";
                }
                break;
            case 1:
                if (presentTime)
                {
                    text = "I think I can see fuel in the Tank, but it's still not working. I think the Machine is broken.";
                }
                else
                {
                    // This branch sets no message, so the text field's current value is what gets
                    // shown below.
                    barrel1.SetActive(false);
                    barrel2.SetActive(false);
                    hole1.SetActive(true);
                    hole2.SetActive(true);
                    rubble.SetActive(false);
                    door1.SetActive(false);
                    door2.SetActive(false);
                    state++;
                }
                break;
            case 2:
                text = "The Door is open. I can leave now.";
                break;
        }

        textField.OpenText(text);
    }

    public void GiveOil()
    {
        // Advances the shared state by one outside the Use flow, for example from 0 to 1 as if oil
        // had been added.
        state++;
    }
}
