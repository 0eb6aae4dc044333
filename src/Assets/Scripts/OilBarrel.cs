/*
 * Trades the player's empty bucket for an oil-filled one if they carry one, and shows the barrel's
 * message either way.
 */
using UnityEngine;

public class OilBarrel : TextInteractable
{
    protected override void UseText()
    {
        if (player.HasItem(Item.ItemType.bucket))
        {
            player.RemoveItem(Item.ItemType.bucket);
            player.AddItem(Item.ItemType.bucket_oil);
            text = "This Barrel is full of Oil.\nI took some.";
        }
        else
        {
            text = "This Barrel is full of Oil.";
        }
        textField.OpenText(text);
    }
}
