/*
 * Keeps the camera ten units back on z over whichever of two player characters has focus. Start
 * makes the present character active and the past one inactive. ChangeFocus flips the flag,
 * deactivates the old character and then activates the new one, so the pair is never active
 * together.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private PlayerController playerPresent;
    [SerializeField]
    private PlayerController playerPast;

    private bool focusPresent = true;

    private void Start()
    {
        playerPresent.ActivatedPlayer();
        playerPast.DeactivatedPlayer();
    }

    private void FixedUpdate()
    {
        if (focusPresent)
            transform.position = playerPresent.transform.position + Vector3.back * 10;
        else
            transform.position = playerPast.transform.position + Vector3.back * 10;
    }

    public void ChangeFocus()
    {
        focusPresent = !focusPresent;
        if (focusPresent)
        {
            playerPast.DeactivatedPlayer();
            playerPresent.ActivatedPlayer();
        }
        else
        {
            playerPresent.DeactivatedPlayer();
            playerPast.ActivatedPlayer();
        }
    }
}
