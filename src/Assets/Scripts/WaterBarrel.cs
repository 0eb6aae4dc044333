/*
 * Exchanges the player's empty bucket for a water-filled one if they carry one, and shows the
 * barrel's message either way.
 */
using UnityEngine;

public class WaterBarrel : TextInteractable
{
    protected override void UseText()
    {
        if (player.HasItem(Item.ItemType.bucket))
        {
            player.RemoveItem(Item.ItemType.bucket);
            player.AddItem(Item.ItemType.bucket_water);
            text = "This Barrel is full of Water.\nI took some.";
        }
        else
        {
            text = "This Barrel is full of Water.";
        }
        textField.OpenText(text);
    }
}
