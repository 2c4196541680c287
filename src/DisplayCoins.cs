/*
 * Keeps a label in step with the saved coin total. It refreshes once at start and on every Game
 * data change, with an optional dollar prefix.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayCoins : MonoBehaviour 
{
    public Text TextUI;
    public bool DisplaySign;


    private void Start () {
        UpdateCounter();

        Game.instance.OnDataChanged += UpdateCounter;
    }
    private void OnDestroy () {
        Game.instance.OnDataChanged -= UpdateCounter;
    }

    private void UpdateCounter () {
        TextUI.text = (DisplaySign ? "$" : string.Empty) + Game.instance.Data.coins;
    }
}
