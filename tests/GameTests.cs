/*
 * These tests drive the Game scene through xUnit facts. Play builds a level descriptor, loads the
 * scene and caches its first Center, so it must run before Shoot, Slice or Turn. Shoot fires a pin
 * and runs 30 frames before any assert reads the result. Results come from the Match counters,
 * Data, the pins and cells in the scene, and the BackgroundFX colour, which is green-heavy on a
 * win and red-heavy on a loss.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Scene {
    Match match = Scenes.Match;
    Center center;

    void Play (int obstacles, float speed, params (ColorType, int)[] objectives) {
        // Scenes.Level gets whether speed is nonzero as well as the speed itself, so Play(…, 0, …)
        // asks for a level with speed 0.
        match.Descriptor = Scenes.Level(0, speed != 0, obstacles, speed, objectives);
        Load("Game");
        center = All<Center>()[0];
    }

    //Turns the centre so that this angle of it is at the bottom, and taps
    void Shoot (float angle) {
        // The centre's rotation plus the chosen angle always comes to 270, the bottom. For
        // example, angle 30 gives a z rotation of 240.
        center.transform.rotation = Quaternion.Euler(0, 0, 270 - angle);
        Engine.Tap();
        Run(30);
    }

    //The slice of the current colour, red the first
    int Slice => match.GetColorId() == (int)ColorType.Red ? 0 : 1;

    Color Flash => All<BackgroundFX>()[0].GetComponent<Image>().color;

    [Fact]
    public void RightColours_PlacePinsAndCount_NextCellComesUp_ToAWin () {
        Play(0, 0, (ColorType.Red, 2), (ColorType.Blue, 2));
        for (int n = 0; n < 4; n++) {
            // With Slice 0 the shots land at 30, 70, 110 and 150. With Slice 1 they land at 210,
            // 250, 290 and 330. All four stay inside one half-turn and are 40 degrees apart.
            Shoot(180 * Slice + 30 + 40 * n);
            Assert.Equal(n + 1, match.pin_counter.Sum());
            // The fourth pin meets both objectives, so no new cell is checked after it.
            if (n == 3) break;
            // Of the cells in the scene, exactly one must lack IS_NEXT. That one is expected at y
            // -5.75 in the current colour.
            Cell cell = All<Cell>().Single(c => !c.IS_NEXT);
            Assert.Equal(-5.75, cell.transform.position.y, 3);
            Assert.Equal(match.GetCurrentColor(), cell.GetComponent<SpriteRenderer>().color);
        }

        Assert.Equal(4, All<Pin>().Length);
        Assert.Contains("2/2", Shown("Objectives"));
        Assert.False(match.IS_RUNNING);
        Assert.True(Flash.g > Flash.r);
    }

    [Fact]
    public void WrongColourAtTheBottom_Loses_AHeartSpent_LoseEffects () {
        Play(0, 0, (ColorType.Red, 1), (ColorType.Blue, 1));
        //The right colour at the top
        Shoot(180 * (1 - Slice) + 90);

        Assert.False(match.IS_RUNNING);
        Assert.Empty(All<Pin>());
        // Ten hearts, as in a new save, minus the one spent.
        Assert.Equal(9, Data.hearts);
        Assert.True(All<Camera>()[0].orthographicSize < 7);
        Assert.True(Flash.r > Flash.g);
    }

    [Fact]
    public void PinInTheWay_Loses () {
        Play(1, 0, (ColorType.Red, 2));
        Shoot(0);

        Assert.False(match.IS_RUNNING);
        Assert.Equal(9, Data.hearts);
    }

    [Fact]
    public void Coin_TakenByTheCell_CountedInMatchAndData () {
        Play(0, 0, (ColorType.Red, 2));
        int coins = center.Coins.childCount;
        // The first coin's own z angle is used, which brings that coin to the bottom.
        Shoot(center.Coins.GetChild(0).rotation.eulerAngles.z);

        Assert.True(match.coins > 0);
        Assert.Equal(coins - match.coins, center.Coins.childCount);
        Assert.Equal(match.coins, Data.coins);
        Assert.Equal("" + match.coins, Shown("Coins"));
    }

    [Fact]
    public void InvertOnTap_TurnsTheRotationBackAfterEachPin () {
        Play(0, 2, (ColorType.Red, 3));
        // With speed 2 the centre turns 2 degrees a frame, and the sign flips after each pin.
        Assert.Equal(2, Turn());
        Shoot(0);
        Assert.Equal(-2, Turn());
        Shoot(120);
        Assert.Equal(2, Turn());
    }

    float Turn () {
        float z = center.transform.rotation.eulerAngles.z;
        Run(1);
        // The change is wrapped into -180..180, so a step from 359 to 1 gives (1 - 359 + 540) %
        // 360 - 180 = 2.
        return Mathf.Round((center.transform.rotation.eulerAngles.z - z + 540) % 360 - 180);
    }
}
