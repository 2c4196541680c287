/*
 * Asset describing one level: colour objectives, rotation movements, obstacle count and rotation
 * period. GetTotalAmount sums the pins required, so amounts 3, 2 and 4 give 9.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Level", menuName = "PinIt/Level")]
public class Level : ScriptableObject 
{
    [Header("Level")]
    public int id;

    [Header("Colors and pins")]
    public Objective[] objectives;

    [Header("Behaviour")]
    public bool invertOnTap;
    public Movement[] movements;

    [Header("Obstacles")]
    public int obstacles;

    //Rotation time in seconds
    public float duration = 1;

    public int GetTotalAmount () {
        int amount = 0;
        for (int i=0; i < objectives.Length; i++) {
            amount += objectives[i].amount;
        }
        return amount;
    }
}
