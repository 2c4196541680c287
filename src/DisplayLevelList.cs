/*
 * Fills the content transform with one LevelPrefab per LevelList entry. It hands each item's
 * LevelUI that level's id and leaves the rest of the item to LevelUI.
 */
using UnityEngine;

public class DisplayLevelList : MonoBehaviour 
{
    public LevelList LevelList;
    public Transform Content;
    public GameObject LevelPrefab;

    private void Start () {
        Display();
    }

    private void Display () {
        for (int i=0; i < LevelList.list.Length; i++) {
            GameObject item = Object.Instantiate(LevelPrefab, new Vector3(0,0,0), transform.rotation, Content);

            LevelUI levelUI = item.GetComponent<LevelUI>();

            levelUI.level_id = LevelList.list[i].id;
        }
    }
}
