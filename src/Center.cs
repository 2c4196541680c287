/*
 * Drives the rotating centre disc. In Start it builds one coloured border slice per objective,
 * spaces obstacle pins evenly, and places one or two coins away from them. Each running frame, it
 * picks a rotation speed from the level's movement table by position within the rotation period.
 * On OnPinFix it compares the objective colour at the top with the current colour, then either
 * reports a wrong pin or attaches a new coloured pin and may reverse direction.
 */
using UnityEngine;

using DG.Tweening;

public class Center : MonoBehaviour 
{
    [Header("References")]
    public Match Match;
    public GameObject Pin;
    public GameObject Coin;
    public Transform Obstacles;
    public Transform Coins;

    [Header("Center Border")]
    public Transform Border;
    public GameObject BorderSlice;
    public Sprite[] BorderSprites;

    private float ROTATION_SPEED;

    private Level Level;

    private int mul = 1;

    private void Awake () {
        // Match.OnEnable is invoked here in Awake, ahead of the Start below that reads
        // Match.Descriptor.
        Match.OnEnable();
    }

    private void Start () {
        Level = Match.Descriptor;

        CreateBorder();
        SpawnObstacles();
        SpawnCoins();

        Match.OnPinFix += InsertPin;
    }

    private void OnDestroy () {
        Match.OnPinFix -= InsertPin;
    }


    private void CreateBorder () {
        // The sprite is picked by objective count: 3 objectives use BorderSprites[2], so the array
        // needs an entry for the largest count used.
        Sprite borderSprite = BorderSprites[Level.objectives.Length - 1];
        float rotation_sum = 360.0f / Level.objectives.Length;

        for (int i=0; i < Level.objectives.Length; i++) {
            Quaternion rot = Quaternion.Euler(0,0, rotation_sum * i);
            GameObject obj = Instantiate(BorderSlice, transform.position, rot, Border);
            obj.GetComponent<SpriteRenderer>().sprite = borderSprite; 

            obj.GetComponent<SpriteRenderer>().color = Game.instance.GetColor((int)Level.objectives[i].color);
        }
    }

    private void SpawnObstacles () {
        //Spawn different spaced obstacles
        float rotation_sum = 360.0f / Level.obstacles;

        for (int i=0; i < Level.obstacles; i++) {
            Quaternion rot = Quaternion.Euler(0,0, rotation_sum * i);
            Instantiate(Pin, transform.position, rot, Obstacles);
        }

    }

    private void SpawnCoins () {
        //Spawn 1 or 2 Coins
        int amount = Random.Range(1,3);
        float coin_arc = 360f / amount;
        float pin_arc = 360f / Level.obstacles;

        for (int i=0; i < amount; i++) {
            float rot = 0;
            float round = 0;

            //Avoid Pins
            do {
                // Each coin is drawn only within its own slice of the circle, so two coins land in
                // opposite halves.
                rot = Random.Range(coin_arc * i, coin_arc * (i+1));
                // round is the nearest obstacle angle. With 4 obstacles pin_arc is 90, so a draw
                // of 100 rounds to 90 and lies within 12 degrees, and another angle is drawn; 110
                // is kept.
                round = Mathf.Round(rot / pin_arc) * pin_arc;

            } while (rot > round - 12 && rot < round + 12 );
            
            Quaternion rotation = Quaternion.Euler(0,0, rot);
            Instantiate(Coin, transform.position, rotation, Coins);
        }
    }

    private void Update () {
        if (Match.IS_RUNNING) {
            //Rotate the correct speed in the correct time
            float rawStep = Time.timeSinceLevelLoad % Level.duration / Level.duration;

            for (int i=0; i < Level.movements.Length; i++) {
                // The first movement whose step is at least rawStep wins, so entries need
                // ascending steps; if none matches, the previous speed stays.
                if (rawStep <= Level.movements[i].step) {
                    ROTATION_SPEED = Level.movements[i].rotationSpeed;
                    break;
                }
            }

            // The rotation is applied per frame, and its sign flips through mul after each valid
            // pin on invertOnTap levels.
            transform.Rotate(0,0,ROTATION_SPEED * mul * Match.timeScale);
        }
    }

    private bool isValidColor () {
        //Compare cell color with the circling product
        
        //From Rotation to Array Objectives index
        float zRot = transform.rotation.eulerAngles.z;
        
        float arc = 360f / Level.objectives.Length;

        //270 is the Top
        int objIndex = (int)(mod(270 - zRot , 360) / arc);

        //Compare the color to spawn
        return (int)Level.objectives[objIndex].color == Match.GetColorId();
    }

    private float mod (float a, float b) {
        a %= b;
        // Shifts a negative remainder into [0, b), which C# % alone does not do; mod(-30, 360)
        // gives 330.
        return (a < 0) ? b + a : a;
    }

    private void InsertPin () {
        if (!isValidColor()) {
            Match.PinWrong();
            return;
        }

        Quaternion rotation = Quaternion.Euler(0,0,-90);
        // The pin is parented to the disc, so it turns with it from then on.
        GameObject obj = Instantiate(Pin, transform.position, rotation, transform);

        //Use current color
        var color = Match.GetCurrentColor();

        obj.GetComponent<LineRenderer>().startColor = color;
        obj.GetComponent<LineRenderer>().endColor = color;

        obj.transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;

        //Change status to not fixed yet
        obj.GetComponent<Pin>().IS_FIXED = false;

        InvertTap();
    }

    private void InvertTap () {
        if (Match.Descriptor.invertOnTap) {
            mul *= -1;
        }
    }
}
