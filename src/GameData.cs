/*
 * Serializable save record holding settings flags, coins, owned and selected cosmetics, powerup
 * counts, last level and heart timing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class GameData
{
    public bool NOADS;
    public bool disableSong;
    public bool disableSFX;
    public bool disableNots;
    
    public int coins;

    public int v = 5;

    public int current_theme;
    public int current_background;

    public List<int> got_themes = new List<int>();
    public List<int> got_backgrounds = new List<int>();

    public bool countingHearts;
    public DateTime lastGift = new DateTime(1,1,1);
    public int[] powerups = {1,1,1,1};

    public int lastLevel = -1;

    public int hearts = 10;
    /// <summary>
    /// Year-1 defaults put the last heart and gift far in the past, so elapsed-time checks start
    /// very large.
    /// </summary>
    public DateTime lastHeart = new DateTime(1,1,1);

    /// <summary>
    /// The constructor marks theme 0 and background 0 as owned, matching the zero defaults of
    /// current_theme and current_background.
    /// </summary>
    public GameData () {
        got_themes.Add(0);
        got_backgrounds.Add(0);
    }

}
