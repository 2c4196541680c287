using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Match : ScriptableObject 
{
    public Level Descriptor;

    public bool IS_RUNNING;
    public float timeScale = 1;

    public int coins;
    public int[] pin_counter;

    public System.Action OnPinFix;
    public System.Action OnPinInserted;
    public System.Action OnPinRemoved;
    public System.Action OnExtra;
    public System.Action OnFail;
    public System.Action OnSuccess;
    public System.Action OnCoin;

    private List<int> sequence;
    private int current;

    public void OnEnable () {
        //Every objective's color as many times as its pins, shuffled
        sequence = Descriptor.objectives.SelectMany(objective => Enumerable.Repeat((int)objective.color, objective.amount))
            .OrderBy(color => Random.Range(0f, 1f)).ToList();

        current = 0;
        coins = 0;
        ResetCounter();

        IS_RUNNING = true;
    }

    public void ResetCounter () {
        pin_counter = new int[Descriptor.objectives.Length];
    }

    public int GetColorId () {
        return sequence[current];
    }

    public bool HasNext () {
        return current + 1 < sequence.Count;
    }

    public Color GetCurrentColor () {
        return Game.instance.GetColor(sequence[current]);
    }

    public Color GetNextColor () {
        return Game.instance.GetColor(sequence[HasNext() ? current + 1 : current]);
    }

    //The cell got to the center
    public void PinFix () {
        OnPinFix?.Invoke();
    }

    public void PinWrong () {
        IS_RUNNING = false;

        //A lost match costs a heart
        Game.instance.Data.hearts--;
        Game.instance.SaveData();

        OnFail?.Invoke();
    }

    public void GotCoin () {
        OnCoin?.Invoke();
    }

    //A new pin is in place
    public void PinInserted () {
        //Count it on the first objective of its color that still needs pins
        for (int i=0; i < pin_counter.Length; i++) {
            Objective objective = Descriptor.objectives[i];

            if ((int)objective.color == GetColorId() && pin_counter[i] < objective.amount) {
                pin_counter[i]++;
                break;
            }
        }

        current++;
        OnPinInserted?.Invoke();

        if (current == sequence.Count) {
            IS_RUNNING = false;
            OnSuccess?.Invoke();
        }
    }
}
