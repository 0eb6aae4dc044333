/*
 * Uses up the player's key and says it broke off, or says the door is locked when there is no key.
 */
using UnityEngine;

public class Door : TextInteractable
{
    public override void Use()
    {
        if(player.HasItem(Item.ItemType.key))
        {
            text = "I used the Key. It broke off.";
            player.RemoveItem(Item.ItemType.key);
        }
        else
        {
            text = "The Door is locked";
        }
        textField.OpenText(text);
    }
}
