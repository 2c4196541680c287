using UnityEngine;

public class Background : ScriptableObject 
{
    public Sprite sprite;
}
