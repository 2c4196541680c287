/*
 * Checks every frame whether more than an hour has passed since the last gift, and swaps the
 * button sprite, timer and effect to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayGift : MonoBehaviour 
{
    public GameData Data;

    public Image Button;
    public Sprite spr_active;
    public Sprite spr_inactive;

    public GameObject Timer;
    public GameObject VFX;
    public Text TimerText;

    private void Start () {
        Data = Game.instance.Data;
        CheckTime();
    }
    private void Update () {
        CheckTime();
    }

  private void CheckTime () {
        System.DateTime now = System.DateTime.Now;

        // The default lastGift of year 1 is far in the past, so a new save starts with the gift
        // available.
        double total_diff = (now - Data.lastGift).TotalMinutes;

        if (total_diff > 60) {
            //Active
            Button.sprite = spr_active;
            Timer.SetActive(false);
            VFX.SetActive(true);

        } else {
            //Inactive
            Button.sprite = spr_inactive;
            Timer.SetActive(true);
            VFX.SetActive(false);

            // Minutes and Seconds are components of the elapsed span, so 12m 30s elapsed shows
            // 47m. From minute 59 on, the label counts 59 minus the seconds instead.
            int minutes = (now - Data.lastGift).Minutes;
            int seconds = (now - Data.lastGift).Seconds;

            //Minutes left, then seconds in the last minute
            if (minutes < 59) {
                TimerText.text = (59-minutes)+"m";
            }
            else {
                TimerText.text = (59 - seconds)+"s";
            }
        }
    }

}
