/*
 * Shows the level number one-based, so Descriptor id 0 displays as 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLevel : MonoBehaviour 
{
    public Match Match;
    public Text TextUI;

    private void Start () {
        TextUI.text = string.Empty + (Match.Descriptor.id+1);
    }
}
