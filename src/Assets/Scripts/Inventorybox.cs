/*
 * Holds up to four items in a packed array and shows their sprites in stacked slots, with the
 * newest item in the first slot. Adding an item pops the box up to a fixed position for 2.5
 * seconds, and then Update closes it. ToggleInventory opens or closes the box by hand, and a
 * toggle during that popup opens it fully. Showing and hiding are done only by moving the box's
 * local position.
 */
using UnityEngine;
using static Item;

public class Inventorybox : MonoBehaviour
{
    [SerializeField]
    private GameObject[] slots;
    /// <summary>
    /// Items fill indices 0 to countitems-1 with no gaps, and RemoveItem shifts later entries down
    /// to keep it that way.
    /// </summary>
    private Item[] items = new Item[4];
    private int countitems = 0;
    private float showCooldown = 0f;
    private bool isOnShowCooldown = false;
    private bool showInventory = false;

    private void Update()
    {
        if (showCooldown > 0f && isOnShowCooldown)
        {
            showCooldown -= Time.deltaTime;
        }
        else if (isOnShowCooldown)
        {
            isOnShowCooldown = false;
            CloseInventory();
        }
    }

    public void AddItem(Item newItem)
    {
        items[countitems] = newItem;
        countitems++;

        RefreshInventory();
        ShowFirstItem();
    }

    public void RemoveItem(ItemType name)
    {
        bool firstItemFound = false;

        // Removes only the first match. The match is overwritten by its successor, and each later
        // null gap is then filled from the next slot. Example: removing key from [key, bucket,
        // oil] gives [bucket, null, oil] at i=0, then [bucket, oil, null] at i=1.
        for (int i = 0; i < countitems; i++)
        {
            if (!firstItemFound)
            {
                if (items[i].itemtype == name)
                {
                    items[i] = items[i + 1];
                    items[i + 1] = null;

                    firstItemFound = true;
                }
            }
            else
            {
                if (items[i] == null)
                {
                    items[i] = items[i + 1];
                    items[i + 1] = null;
                }
            }
        }

        // PlayerController.RemoveItem calls HasItemWithName first, because the count drops here
        // even when nothing matched.
        countitems--;
        RefreshInventory();
    }

    public bool HasItemWithName(ItemType name)
    {
        for (int i = 0; i < countitems; i++)
        {
            if (items[i].itemtype == name)
                return true;
        }
        return false;
    }

    public bool HasItems()
    {
        if (countitems > 0)
            return true;
        return false;
    }

    private void RefreshInventory()
    {
        int j = 0;
        // Walks from the newest item to the oldest, so slot 0 shows the item added last.
        for (int i = (countitems - 1); i >= 0; i--)
        {
            slots[j].GetComponent<SpriteRenderer>().sprite = items[i].GetSprite();
            j++;
        }
    }

    public void ToggleInventory()
    {
        if (showCooldown > 0f)
        {
            showCooldown = 0f;
            isOnShowCooldown = false;

            showInventory = true;
            ShowInventory();
        }
        else
        {
            if (showInventory)
            {
                showInventory = false;
                CloseInventory();
            }
            else
            {
                showInventory = true;
                ShowInventory();
            }
        }
    }

    private void ShowFirstItem()
    {
        transform.localPosition = new Vector3(-7.8f, -6.4799995f, 10f);
        isOnShowCooldown = true;
        showCooldown = 2.5f;
    }

    public void ShowInventory()
    {
        // Raises the box 1.49 units per held item, starting from -7.97. With two items, y is -7.97
        // + 2.98 = -4.99.
        transform.localPosition = new Vector3(-7.8f, (-7.97f + (1.49f * countitems)), 10f);
    }

    private void CloseInventory()
    {
        transform.localPosition = new Vector3(-7.8f, -7.675f, 10f);
    }
}
