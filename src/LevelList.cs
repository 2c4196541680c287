using UnityEngine;

public class LevelList : ScriptableObject 
{
    public Level[] list;
}
