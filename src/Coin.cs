using UnityEngine;

public class Coin : MonoBehaviour 
{
    public Match Match;

    //Only the Cell can trigger the Coin
    private void OnTriggerEnter2D (Collider2D other) {
        Debug.Log("Triggered: " + other.tag);
        if (other.tag == "Cell") {
            GetCoin();
        }
    }

    private void GetCoin () {
        Match.GotCoin();

        //Increment Match counter, and global data
        Match.coins++;
        Game.instance.Data.coins++;

        Game.instance.SaveData();

        Destroy(transform.parent.gameObject);
    }
}
