/*
 * Shows the saved count of one powerup, using PowerID as an index into powerups, as an
 * "x"-prefixed label refreshed on every data change.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayPowers : MonoBehaviour 
{
    public int PowerID;
    public Text TextUI;

    private void Start () {
        UpdateCounter();
        Game.instance.OnDataChanged += UpdateCounter;
    }
    private void OnDestroy () {
        Game.instance.OnDataChanged -= UpdateCounter;
    }

    private void UpdateCounter () {
        TextUI.text = "x" + Game.instance.Data.powerups[PowerID];
    }

    
}
