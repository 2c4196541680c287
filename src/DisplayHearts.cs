/*
 * Shows the saved heart count out of 10, refreshing at start and whenever Game reports changed
 * data.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHearts : MonoBehaviour 
{
    GameData Data;
    public Text Counter;

    private void Start () {
        Data = Game.instance.Data;
        UpdateHearts();

        Game.instance.OnDataChanged += UpdateHearts;
    }

    private void OnDestroy () {
        Game.instance.OnDataChanged -= UpdateHearts;
    }

    private void UpdateHearts () {
        Counter.text = string.Empty + Data.hearts + "/10";
    }
}
