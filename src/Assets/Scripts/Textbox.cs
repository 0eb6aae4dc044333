/*
 * Empty component that Textfield keeps a serialized reference to.
 */
using UnityEngine;

public class Textbox : MonoBehaviour
{

}
