/*
 * Drives one of two linked characters. The active one reads movement, Space and I, and moves by
 * velocity. The inactive one is pinned each physics step at the other character's position,
 * shifted timeZone units along x. It tracks the nearest interactable reported by
 * InteractableObject and forwards item requests to its Inventorybox. Textfield and Tutorial lock
 * and unlock its input. CameraFollow activates it, and that switches all its box colliders on or
 * off, so only the active character triggers interactables.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;

    private InteractableObject interactable;
    /// <summary>
    /// Marks that there is no target, so any real distance below 10000 takes over.
    /// </summary>
    private float interactableDistance = 10000f;
    private float verticalInput;
    private float horizontalInput;
    /// <summary>
    /// Starts locked, so input is ignored until something calls UnlockMovement.
    /// </summary>
    private bool isLocked = true;

    [SerializeField]
    private float movementSpeed = 5f;

    private bool isActivePlayer;
    [SerializeField]
    private int timeZone;
    [SerializeField]
    private CameraFollow mainCamera;
    [SerializeField]
    private PlayerController otherPlayer;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private Inventorybox inventory;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if(!isLocked)
        {
            horizontalInput = Input.GetAxisRaw("Horizontal");
            verticalInput = Input.GetAxisRaw("Vertical");

            // Both characters read the axes while unlocked, so the inactive one still animates,
            // but only the active one handles Space and I.
            if (Input.GetKeyDown(KeyCode.Space) && isActivePlayer && interactable != null)
                interactable.Use();
            
            if (Input.GetKeyDown(KeyCode.I) && isActivePlayer)
                inventory.ToggleInventory();

            animator.SetFloat("horizontalMovement", horizontalInput);
            animator.SetFloat("verticalMovement", verticalInput);
        }
    }

    private void FixedUpdate()
    {
        if (isActivePlayer)
        {
            // Normalizing keeps diagonal speed at movementSpeed instead of about 1.41 times it.
            rb.velocity = (Vector2.up * verticalInput + Vector2.right * horizontalInput).normalized * movementSpeed;
        }
        else
        {
            // Example: with timeZone 20 this character stays 20 units right of the active one and
            // follows its every move.
            rb.position = otherPlayer.transform.position + Vector3.right * timeZone;
        }
    }

    public void AddInteractable(InteractableObject newInteractble, float distance)
    {
        if(distance < interactableDistance)
        {
            interactable = newInteractble;
            interactableDistance = distance;
        }
    }

    public void AddItem(Item.ItemType name)
    {
        inventory.AddItem(new Item { itemtype = name });
    }

    public void RemoveInteractable(InteractableObject removedInteractable)
    {        
        if (removedInteractable == interactable)
        {
            interactable = null;
            interactableDistance = 10000f;
        }
    }

    public void RemoveItem(Item.ItemType name)
    {
        if(inventory.HasItemWithName(name))
        {
            inventory.RemoveItem(name);
        }
    }

    public bool HasItem(Item.ItemType name)
    {
        return inventory.HasItemWithName(name);
    }

    public void NewDistance(InteractableObject movedInteractable, float distance)
    {
        // Updates the stored distance of the current target, or lets a closer object take over. A
        // current target that moves farther away is kept until a closer object reports or it
        // exits.
        if (movedInteractable == interactable)
        {
            interactableDistance = distance;
        }
        else if (distance < interactableDistance)
            AddInteractable(movedInteractable, distance);
    }

    public void ChangeTime()
    {
        mainCamera.ChangeFocus();
    }

    public void ActivatedPlayer()
    {
        isActivePlayer = true;

        BoxCollider2D[] collider = GetComponents<BoxCollider2D>();
        foreach(BoxCollider2D boxCollider in collider)
        {
            boxCollider.enabled = true;
        }
    }

    public void DeactivatedPlayer()
    {
        isActivePlayer = false;

        BoxCollider2D[] collider = GetComponents<BoxCollider2D>();
        foreach (BoxCollider2D boxCollider in collider)
        {
            boxCollider.enabled = false;
        }
    }

    public void LockMovement()
    {
        isLocked = true;
        // Zeroing the inputs makes FixedUpdate set a zero velocity while locked.
        verticalInput = 0f;
        horizontalInput = 0f;
    }

    public void UnlockMovement()
    {
        isLocked = false;
    }

    public void WakeUp()
    {
        animator.SetTrigger("IsAwake");
    }

    public bool HasInteractable()
    {
        if (interactable != null)
            return true;

        return false;
    }

    /// <summary>
    /// True while this character is active, which Tutorial treats as having used the rift.
    /// </summary>
    public bool HasTeleported()
    {
        return isActivePlayer;
    }

    public bool HasCollectedItem()
    {
        return inventory.HasItems();
    }
}
