/*
 * Shows its serialized text in the Textfield found at Start on the object named Text. Subclasses
 * override Use or UseText to change the message.
 */
using UnityEngine;

public class TextInteractable : InteractableObject
{
    [SerializeField]
    protected string text = "";
    protected Textfield textField;

    private void Start()
    {
        textField = GameObject.Find("Text").GetComponent<Textfield>();
    }

    public override void Use()
    {
        UseText();
    }

    protected virtual void UseText()
    {
        textField.OpenText(text);
    }
}
