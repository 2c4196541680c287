using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Cell : MonoBehaviour 
{
    public Match Match;

    private float SPEED = 1;

    private bool ORIGINAL;
    public bool IS_NEXT;

    private bool ANIMATING;
    private bool IS_MOVING;

    private Vector3 CellPos = new Vector3(0,-5.75f,0);
    private Vector3 CellScale = new Vector3(.08f,.08f,1);
    private Vector3 NextPos = new Vector3(0,-6.5f,0);
    private Vector3 NextScale = new Vector3(.03f,.03f,1);
    private Vector3 OutPos = new Vector3(0,-8,0);

    private SpriteRenderer spr;

    private void OnEnable () {
        ORIGINAL = !IS_NEXT;
        IS_MOVING = false;

        spr = GetComponent<SpriteRenderer>();
        spr.color = IS_NEXT ? Match.GetNextColor() : Match.GetCurrentColor();
    }

    private void Start () {
        //In order to reset variables
        OnEnable();

        Match.OnPinFix      += OnPinFix;
        Match.OnPinInserted += GoNext;

        Match.OnExtra       += OnExtra;
        Match.OnExtra       += GoNext;
        
        Match.OnExtra       += UpdateColor;
        Match.OnPinInserted += UpdateColor;
        Match.OnPinRemoved  += UpdateColor;
    }

    private void OnDestroy () {
        Match.OnPinFix      -= OnPinFix;
        Match.OnPinInserted -= GoNext;

        Match.OnExtra       -= OnExtra;
        Match.OnExtra       -= GoNext;

        Match.OnExtra       -= UpdateColor;
        Match.OnPinInserted -= UpdateColor;
        Match.OnPinRemoved  -= UpdateColor;
    }

    private void Update () {
        //The spinning cell cannot move
        if (IS_NEXT || ANIMATING) return;
        
        //Start spinning if the game is running
        if (EventSystem.current.currentSelectedGameObject == null && Input.GetMouseButtonDown(0) && Match.IS_RUNNING) {
            IS_MOVING = true;
        }

        //Move around
        if (IS_MOVING && Match.IS_RUNNING) transform.Translate(0,SPEED,0);
    }

    private void OnTriggerEnter2D (Collider2D other) {
        //If the cell gets to the center without problems
        if (other.tag == "Center") {
            IS_MOVING = false;
            Match.PinFix();

            IS_NEXT = true;

            //So it goes really fast once out
            transform.position = OutPos;

            transform.localScale = NextScale;
        }
    }

    private void UpdateColor () {
        //Do not update if next is empty
        if (IS_NEXT && !Match.HasNext()) return;

        spr.color = IS_NEXT ? Match.GetNextColor() : Match.GetCurrentColor();
    }

    private void OnExtra () {
        //Return to center once out,
        //and the sequence is over
        if (!Match.HasNext() && ORIGINAL) {
            IS_NEXT = false;
            transform.position = CellPos;
            transform.localScale = CellScale;
        }
    }

    private void OnPinFix () {
        //The next Cell does not move
        if (!Match.HasNext()) return;

        if (IS_NEXT) {
            IS_NEXT = false;

            ANIMATING = true;
            
            transform.DOMove(CellPos, .2f);
            transform.DOScale(CellScale, .2f).OnComplete(() => ANIMATING = false);
        }
    }

    private void GoNext () {
        //Not if the next Cell is already empty
        if (!Match.HasNext()) return;

        //Inserted
        if (IS_NEXT) {
            spr.color = Match.GetNextColor();
            transform.DOMove(NextPos, .25f);
        }
    }
}
