using UnityEngine;

public class ObjectList : ScriptableObject 
{
    public ScriptableObject[] list;
}
