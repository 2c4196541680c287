/*
 * Asset for a purchasable colour theme. Colour ids index both colors and colors_hex, which hold
 * the same six colours as Color32 values and as hex strings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Theme", menuName = "PinIt/Theme")]
public class Theme : ScriptableObject 
{
    public int id;
    public string theme_name;

    public int price;
    public Sprite preview;

    //Hex Colors
    public Color32[] colors = {
        new Color32(252,93,93, 255),    //Red
        new Color32(51,150,242, 255),     //blue
        new Color32(242,159,82, 255),    //orange
        new Color32(215,54,255, 255),   //purple
        new Color32(96,214,115, 255),   //green
        new Color32(255,250,83, 255)    //yellow
    };

    /// <summary>
    /// These hex strings equal the Color32 values above, entry by entry, for use in rich-text
    /// colour tags.
    /// </summary>
    public string[] colors_hex = {
        "#fc5d5d","#3396f2","#f29f52","#d736ff","#60D673","#FFFA52"
    };

}
