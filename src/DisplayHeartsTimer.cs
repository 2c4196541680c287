/*
 * Each frame, shows either the translated full-hearts string or a countdown to the next heart.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHeartsTimer : MonoBehaviour 
{
    GameData Data;
    public Text Timer;
    
    private void Start () {
        Data = Game.instance.Data;
    }

    private void Update () {
        UpdateCounter();
    }

    private void UpdateCounter () {
        if (Data.hearts >= 10) {
            Timer.text = Translator.instance.GetString("#full");
            return;
        }

        // Game.UpdateHearts runs before lastHeart is read, so the countdown uses whatever it has
        // just set.
        Game.instance.UpdateHearts();

        System.DateTime now = System.DateTime.Now;
        int minutes = (now - Data.lastHeart).Minutes;
        int seconds = (now - Data.lastHeart).Seconds;

        // With 1m 15s elapsed this shows 3:44; FixSecs pads single digits, so 52 seconds shows 07.
        Timer.text = (string.Empty + (4 - minutes) + ":" + FixSecs(seconds));
    }

    private string FixSecs (int secs) {
        int num = 59 - secs;
        return ((num < 10 ? "0" : string.Empty) + num);
    }
}
