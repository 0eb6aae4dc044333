/*
 * Holds the item sprites and exposes them through a static instance set in Awake, which
 * Item.GetSprite reads.
 */
using UnityEngine;

public class ItemAsset : MonoBehaviour
{
    public static ItemAsset instance;

    public Sprite key;
    public Sprite bucket;
    public Sprite bucket_water;
    public Sprite bucket_oil;
    public Sprite bucket_gunpowder;

    private void Awake()
    {
        instance = this;
    }
}
