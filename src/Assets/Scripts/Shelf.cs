/*
 * On first use, drops the key two units left of and one unit below the shelf. Every later use
 * shows a guidebook page instead.
 */
using UnityEngine;

public class Shelf : TextInteractable
{
    [SerializeField]
    private GameObject key;
    private bool keyOnTop = true;
    public override void Use()
    {
        if(keyOnTop)
        {
            key.transform.position = this.transform.position + Vector3.left * 2f + Vector3.down;
            text = "I shook the Shelf and a Key fell down.";
            keyOnTop = false;
        }
        else
        {
            text = "Reactor 3000 Guidebook Page 3: \nOpening Door via controlpanel. \n1. Fill the Tank with pure american Oil until it reaches the ''+'' Sign.\n2. Pull the Lever into the green Area.\n3. If the Door is open, congratulations, if not, well, start all over again.";
        }

        textField.OpenText(text);
    }
}
