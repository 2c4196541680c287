using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelUI : MonoBehaviour 
{
    public int level_id;

    public LevelList LevelList;
    public Match Match;
    public Text TextUI;

    private void Start () {
        TextUI.text = string.Empty + (level_id+1);
    }

    public void Play () {
        //No hearts, no game
        if (Game.instance.Data.hearts <= 0) return;

        Match.Descriptor = System.Array.Find(LevelList.list, level => level.id == level_id);
        SceneManager.LoadScene("Game");
    }
}
