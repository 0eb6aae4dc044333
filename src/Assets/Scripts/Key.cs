/*
 * Shows a pickup message, adds a key to the inventory and then deactivates itself.
 */
using UnityEngine;

public class Key : TextInteractable
{
    public override void Use()
    {
        text = "I picked up the Key.";
        textField.OpenText(text);
        player.AddItem(Item.ItemType.key);
        gameObject.SetActive(false);
    }
}
