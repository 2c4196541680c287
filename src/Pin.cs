using UnityEngine;

public class Pin : MonoBehaviour 
{
    public Match Match;

    //Obstacles are fixed from the start, inserted pins on their first frame
    public bool IS_FIXED = true;

    private void Update () {
        //After the cell that hit has finished its turn
        if (!IS_FIXED) {
            IS_FIXED = true;
            Match.PinInserted();
        }
    }

    //A fixed pin in the cell's way loses the match
    private void OnTriggerEnter2D (Collider2D other) {
        if (IS_FIXED && other.tag == "Cell") {
            Match.PinWrong();
        }
    }
}
