/*
 * Shows the background selected in saved data by indexing BackgroundList with current_background
 * and casting the entry to Background.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayBackground : MonoBehaviour 
{
    public ObjectList BackgroundList;
    public Image BackgroundImage;

    private void Start () {
        //Set current background
        Background background = (Background)BackgroundList.list[Game.instance.Data.current_background];
        BackgroundImage.sprite = background.sprite;
    }
}
