/*
 * Using it asks the player to switch which time's character the camera follows.
 */
using UnityEngine;

public class TimeRift : InteractableObject
{
    [SerializeField]
    private TimeRift otherTime;



    public override void Use()
    {
        player.ChangeTime();
    }
}
