/*
 * Swaps the player's empty bucket for a gunpowder-filled one if they carry one, and shows the
 * barrel's message either way.
 */
using UnityEngine;

public class GunPowderBarrel : TextInteractable
{
    protected override void UseText()
    {
        if (player.HasItem(Item.ItemType.bucket))
        {
            player.RemoveItem(Item.ItemType.bucket);
            player.AddItem(Item.ItemType.bucket_gunpowder);
            text = "This Barrel is full of Gunpowder.\nI took some.";
        }
        else
        {
            text = "This Barrel is full of Gunpowder.";
        }
        textField.OpenText(text);
    }
}
