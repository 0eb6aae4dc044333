/*
 * Describes an inventory item by its type and maps each type to the matching sprite on the
 * ItemAsset singleton. Any value outside the enum gets null.
 */
using UnityEngine;

public class Item
{
    private string itemName;

    public enum ItemType
    {
        key, bucket, bucket_water, bucket_oil, bucket_gunpowder
    }

    public ItemType itemtype;

    public Sprite GetSprite()
    {
        // Depends on ItemAsset.Awake having set instance before any sprite is requested.
        switch (itemtype)
        {
            case ItemType.key:
                return ItemAsset.instance.key;
            case ItemType.bucket:
                return ItemAsset.instance.bucket;
            case ItemType.bucket_water:
                return ItemAsset.instance.bucket_water;
            case ItemType.bucket_oil:
                return ItemAsset.instance.bucket_oil;
            case ItemType.bucket_gunpowder:
                return ItemAsset.instance.bucket_gunpowder;
            default:
                return null;
        }
    }
}
