using UnityEngine;
using UnityEngine.UI;

public class DisplayBanner : MonoBehaviour 
{
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
}
