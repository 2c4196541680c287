/*
 * Renders objective progress as rich text: a coloured circle and an inserted/required count per
 * objective, rebuilt on each pin insertion.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayObjectives : MonoBehaviour 
{
    public Match Match;
    public Text TextUI;
    
    private void Start () {
        // ResetCounter runs before subscribing and the first render, so the first text reads the
        // counters after the reset.
        Match.ResetCounter();

        Match.OnPinInserted += UpdateObjectives;
        UpdateObjectives();
    }

    private void OnDestroy () {
        Match.OnPinInserted -= UpdateObjectives;
    }

    private void UpdateObjectives () {
        Level level = Match.Descriptor;
        string text = string.Empty;

        for (int i=0; i < level.objectives.Length; i++) {
            if (i>0) text += "   ";

            int color_index = (int)level.objectives[i].color;
            text += GetCircle(color_index) + " ";
            // Two objectives give text such as "● 2/5   ● 0/3", with each circle coloured by the
            // theme's hex string.
            text += "" + Match.pin_counter[i] + "/" + level.objectives[i].amount;
        }

        TextUI.text = text;
    }

    private string GetCircle (int color_index) {
        return "<color=" + Game.instance.GetColorHex(color_index) + "><size=42>●</size></color>";
    }
}
