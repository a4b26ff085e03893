/*
 * Holds one item-name label's text, background image and item index.
 */
using UnityEngine;
using UnityEngine.UI;
public class HiddenObjectUIItemNameScript : MonoBehaviour
{
    [HideInInspector]
    public int index;
    public Text textComponent;
    public Image backgoundImage;

}
