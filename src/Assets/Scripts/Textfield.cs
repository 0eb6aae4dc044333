/*
 * Types messages page by page, one letter every 0.1 seconds, and locks both players while the text
 * is shown. OpenText splits a message into pages of up to 55 characters at spaces and resets the
 * paging state. Update reveals letters through WriteText. A key press skips the delay on the
 * current page, goes to the next page, or closes the text and unlocks the players. Letters not yet
 * shown stay in the string but are fully transparent, so the layout never shifts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Textfield : MonoBehaviour
{
    [SerializeField]
    private Text instance;
    [SerializeField]
    private PlayerController player1;
    [SerializeField]
    private PlayerController player2;
    [SerializeField]
    private Textbox textbox;

    private bool textOnScreen = false;
    private float screenTime = 0f;

    private int charactersPerPage = 55;
    private string[] text;
    private string currentText = "";

    private bool pageFinished = false;
    private bool textFinished = false;
    private int currentPage = 0;
    private int currentLetter = 0;
    private float delay = 0.1f;
    private bool delayEnabled = true;


    private void Update()
    {
        // While delayEnabled is false the delay stays at or below zero, so one letter is written
        // each frame.
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
        }
        else if (textOnScreen && !pageFinished)
        {
            WriteText(currentPage, currentLetter);
            if (delayEnabled)
                delay = 0.1f;
        }

        if (textOnScreen)
        {
            if (pageFinished)
            {
                // Once the last page is fully typed the text counts as finished, which Tutorial
                // polls through TextFinished.
                if (currentPage == text.Length - 1)
                    textFinished = true;

                if (textFinished)
                {
                    if (Input.anyKeyDown)
                    {
                        textOnScreen = false;
                        pageFinished = false;
                        textFinished = false;
                        instance.text = "";
                        player1.UnlockMovement();
                        player2.UnlockMovement();
                    }

                }
                else
                {
                    if (Input.anyKeyDown)
                    {
                        delayEnabled = true;
                        currentPage++;
                        pageFinished = false;
                        currentLetter = 0;
                    }
                }
            }
            else
            {
                // A key press mid-page drops the per-letter delay, so the rest of the page appears
                // one letter per frame.
                if (Input.anyKeyDown)
                {
                    delayEnabled = false;
                }
            }
        }
    }

    public void OpenText(string textToDisplay)
    {
        int j = 0;
        // This first pass only counts pages. It consumes the message from the front by 55
        // characters, or up to the last space in the next chunk.
        for (int i = textToDisplay.Length; i > 0;)
        {
            j++;
            if (textToDisplay.Length <= (textToDisplay.Length - i) + (charactersPerPage + 1) ||
                (textToDisplay.Length > (textToDisplay.Length - i) + (charactersPerPage + 1) && textToDisplay[(textToDisplay.Length - i) + (charactersPerPage + 1)] == ' '))
            {
                i -= charactersPerPage;
            }
            else
            {
                i -= FindLastSpace(textToDisplay.Substring(textToDisplay.Length - i, (i >= charactersPerPage) ? charactersPerPage : i));
            }
        }

        // An empty message leaves j at 0, so a single empty page is used.
        text = j > 0 ? new string[j] : new string[] { "" };


        int length = 0;
        int currentStart = 0;

        for (j = 0; j < text.Length; j++)
        {
            if (textToDisplay.Length - currentStart >= charactersPerPage)
            {
                // Takes a full 55-character chunk when the message ends within 56 characters of
                // the page start, or when the character at start + 56 is a space. Otherwise it
                // cuts at the chunk's last space, which then begins the next page.
                if(textToDisplay.Length <= currentStart + charactersPerPage + 1 || (textToDisplay.Length > currentStart + charactersPerPage + 1 && textToDisplay[currentStart + charactersPerPage + 1] == ' '))
                {
                    length = charactersPerPage;
                }
                else
                {
                    length = FindLastSpace(textToDisplay.Substring(currentStart, charactersPerPage));
                }
                text[j] = textToDisplay.Substring(currentStart, length);
            }
            else if (textToDisplay.Length - currentStart > 0)
            {
                // A short remainder, for example the last 40 characters, becomes the final page
                // unchanged.
                length = (textToDisplay.Length - currentStart);
                text[j] = textToDisplay.Substring(currentStart, length);
            }
            currentStart += length;
        }

        delayEnabled = true;
        pageFinished = false;
        textFinished = false;
        currentPage = 0;
        currentLetter = 0;
        textOnScreen = true;
        player1.LockMovement();
        player2.LockMovement();
    }

    private void WriteText(int page, int letter)
    {
        // Both halves stay in the string; letter is how many leading characters are opaque.
        currentText =
            "<color=#ffffffff>" + text[page].Substring(0, letter) + "</color>" +
            "<color=#ffffff00>" + text[page].Substring(letter, text[page].Length - letter) + "</color>";

        instance.text = currentText;
        currentLetter++;

        // WriteText runs once more after the last letter, with letter equal to the page length,
        // before the page counts as finished.
        if (letter == text[page].Length)
        {
            pageFinished = true;
            delayEnabled = true;
        }
    }

    private int FindLastSpace(string lastString)
    {
        // A chunk shorter than a page is taken whole. Otherwise the cut falls at its last space,
        // or covers the whole chunk if it has no space.
        if (lastString.Length < charactersPerPage)
            return lastString.Length;

        for (int i = lastString.Length - 1; i >= 0; i--)
        {
            if (lastString[i] == ' ')
            {
                return i;
            }
        }
        return lastString.Length;
    }

    public bool TextFinished()
    {
        return textFinished;
    }
}
