/*
 * Steps through a scripted tutorial in Update, with one case of a static state for each stage. The
 * stages are timed pauses, messages through Textfield, on-screen key hints, and waits for the
 * player to move, interact, collect an item, open the inventory and use the rift. Each message
 * stage sets sendText so OpenText runs once, and it moves on as soon as the message's last page is
 * fully typed. Because state is static, every Tutorial object shares the same stage.
 */
using UnityEngine;

public class Tutorial : TextInteractable
{
    [SerializeField]
    private PlayerController player1;
    [SerializeField]
    private PlayerController player2;
    [SerializeField]
    private GameObject portal;
    [SerializeField]
    private GameObject wasd;
    [SerializeField]
    private GameObject spaceKey;
    [SerializeField]
    private GameObject iKey;

    private static int state = 0;
    /// <summary>
    /// Countdown shared by the pause stages 0, 3, 6 and 10, which are loaded with 3, 5, 4.5 and 3
    /// seconds.
    /// </summary>
    private float asleepTime = 3f;
    /// <summary>
    /// Makes each message stage call OpenText once; it is cleared before the next message stage.
    /// </summary>
    private bool sendText = false;

    private void Update()
    {
        switch (state)
        {
            case 0:
                // The players start locked, so this first pause passes before any movement is
                // possible.
                if (asleepTime > 0f)
                {
                    asleepTime -= Time.deltaTime;
                }
                else
                {
                    state++;
                }
                break;
            case 1:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Where am I? I should try to move around a bit with:");
                }
                // TextFinished turns true once the last page is fully typed, even before a key
                // closes the text.
                if (textField.TextFinished())
                {
                    wasd.SetActive(true);
                    state++;
                }
                break;
            case 2:
                // Reads the axes directly because the players are still locked; any movement key
                // unlocks and wakes both characters.
                if ((Input.GetAxisRaw("Horizontal") != 0f) || (Input.GetAxisRaw("Vertical") != 0f))
                {
                    player1.UnlockMovement();
                    player1.WakeUp();
                    player2.UnlockMovement();
                    player2.WakeUp();
                    wasd.SetActive(false);
                    sendText = false;
                    asleepTime = 5f;
                    state++;
                }
                break;
            case 3:
                if (asleepTime > 0f)
                {
                    asleepTime -= Time.deltaTime;
                }
                else
                {
                    state++;
                }
                break;
            case 4:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Ok, I'm in some kind of Room. Maybe I get some better Information if I inspect some Objects with:");
                }
                if (textField.TextFinished())
                {
                    spaceKey.SetActive(true);
                    state++;
                }
                break;
            case 5:
                // Needs a current target on player1, so pressing Space away from an object does
                // not advance.
                if (player1.HasInteractable() && Input.GetKeyDown(KeyCode.Space))
                {
                    spaceKey.SetActive(false);
                    sendText = false;
                    asleepTime = 4.5f;
                    state++;
                }
                break;
            case 6:
                if (asleepTime > 0f)
                {
                    asleepTime -= Time.deltaTime;
                }
                else
                {
                    state++;
                }
                break;
            case 7:
                // Waits for any item in player1's inventory; the message that follows names the
                // bucket.
                if (player1.HasCollectedItem())
                {
                    sendText = false;
                    state++;
                }
                break;
            case 8:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("I put the Bucket into my Jacket. If I wanna have a look at it later, I can look into my Pocket with:");
                }
                if (textField.TextFinished())
                {
                    iKey.SetActive(true);
                    state++;
                }
                break;
            case 9:
                if (Input.GetKeyDown(KeyCode.I))
                {
                    iKey.SetActive(false);
                    asleepTime = 3f;
                    state++;
                }
                break;
            case 10:
                if (asleepTime > 0f)
                {
                    asleepTime -= Time.deltaTime;
                }
                else
                {
                    sendText = false;
                    state++;
                }
                break;
            case 11:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Wait, what's that in the lower left Corner of the Room? I wonder what happends if I try to interact with it.");
                    // The rift object appears together with this message.
                    portal.SetActive(true);
                }
                if (textField.TextFinished())
                {
                    spaceKey.SetActive(true);
                    state++;
                }
                break;
            case 12:
                // player2 becomes active only when camera focus switches to it, which the rift
                // triggers.
                if (player2.HasTeleported())
                {
                    spaceKey.SetActive(false);
                    sendText = false;
                    state++;
                }
                break;
            case 13:
                // This final message is sent once, and nothing in this stage advances the state
                // further.
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Where am I now? It looks like the same Room but new? My first Goal should be to get out of here.");
                }
                break;
            case 14:
                break;
            default:
                break;
        }
    }
}
