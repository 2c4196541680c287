/*
 * These tests exercise the Menu scene through its UIManager and display objects. The constructor
 * loads Menu and caches the first UIManager, so each fact starts on a fresh Menu. Tests set Data
 * fields directly and then Run frames so the displays can refresh. Text is read with Shown, by the
 * name of the object holding it. Saving is checked by calling SaveData and then loading Menu
 * again.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene {
    UIManager ui;

    public MenuTests () {
        Load("Menu");
        ui = All<UIManager>()[0];
    }

    [Fact]
    public void Screens_OneAtATime_ClickUnlessMuted_CreditsOnTop () {
        ui.OpenShop();
        // Opening a screen plays the click sound.
        Assert.True(ui.SFX.isPlaying);
        ui.OpenCredits();
        ui.OpenLevels();
        var screens = new[] { ui.Title, ui.Shop, ui.Skins, ui.Powers, ui.Menu, ui.Levels, ui.Credits };
        // Opening Levels hides Shop but leaves Credits active over it.
        Assert.Equal(new[] { ui.Levels, ui.Credits }, screens.Where(s => s.activeSelf));
        ui.CloseCredits();
        Assert.False(ui.Credits.activeSelf);

        // isPlaying is reset first, so a false result shows that muting stopped the click.
        ui.SFX.isPlaying = false;
        Data.disableSFX = true;
        ui.OpenMenu();
        Assert.False(ui.SFX.isPlaying);
    }

    [Fact]
    public void Theme_BoughtWithEnoughCoinsOnly_Selected_ColoursFollow () {
        ui.OpenSkins();
        Run(1);
        ThemeItemUI[] items = All<ThemeItemUI>();
        // A new save has no coins, so this purchase fails and the buy button stays.
        items[1].Buy();
        Assert.True(items[1].BuyButton.activeSelf);

        Data.coins = 3;
        items[1].Buy();
        // With 3 coins the purchase goes through. Its button hides, it becomes selected and item 0
        // is deselected.
        Assert.Equal(new[] { false, true, false }, new[] { items[1].BuyButton, items[1].Selected, items[0].Selected }.Select(g => g.activeSelf));
        // The theme cost one coin, so 3 becomes 2.
        Assert.Equal(2, Data.coins);
        Assert.Equal((Color)items[1].Theme.colors[0], Game.instance.GetColor(0));
        Assert.Equal(items[1].Theme.colors_hex[0], Game.instance.GetColorHex(0));

        items[0].SelectTheme();
        Assert.False(items[1].Selected.activeSelf);
    }

    [Fact]
    public void Coins_Hearts_Powers_Background_Shown () {
        Data.coins = 5;
        Data.powerups[2] = 3;
        Game.instance.SaveData();
        // These values are read right after SaveData, with no frame run in between.
        Assert.Equal(new[] { "5", "10/10" }, new[] { Shown("Coins"), Shown("Hearts") });
        Assert.Equal("Stars", All<DisplayBackground>()[0].BackgroundImage.sprite.name);

        ui.OpenShop();
        Run(1);
        Assert.Equal("$5", Shown("Wallet"));
        ui.OpenPowers();
        Run(1);
        Assert.Equal("x3", Shown("Power2"));
    }

    [Fact]
    public void Gift_Active_ThenCountingDownInMinutesAndSeconds () {
        DisplayGift gift = All<DisplayGift>()[0];
        Assert.True(gift.VFX.activeSelf);

        // The gift was claimed 30 minutes ago, so it is inactive. Slightly under 30 minutes
        // remain, which shows as 29m.
        Data.lastGift = DateTime.Now.AddMinutes(-30);
        Run(1);
        Assert.False(gift.VFX.activeSelf);
        Assert.Equal("29m", Shown("GiftTimer"));

        // 3570.5 s ago leaves 29.5 s of the hour, which is truncated to 29s.
        Data.lastGift = DateTime.Now.AddSeconds(-3570.5);
        Run(1);
        Assert.Equal("29s", Shown("GiftTimer"));
    }

    [Fact]
    public void HeartsTimer_FullText_OneHeartBackEachFiveMinutes_Saved () {
        Assert.Equal("Full", Shown("HeartsTimer"));

        Data.hearts = 8;
        Run(1);
        // One heart short starts a five-minute timer that reads 4:59 after a frame.
        Assert.Equal("4:59", Shown("HeartsTimer"));

        Data.lastHeart = DateTime.Now.AddMinutes(-5.1);
        Run(1);
        // 5.1 minutes is 306 s: one heart returns, and 294 s minus elapsed time shows as 4:53.
        Assert.Equal(new[] { "9/10", "4:53" }, new[] { Shown("Hearts"), Shown("HeartsTimer") });

        // Twenty more minutes would return four hearts, but the count is checked at 10 after a
        // reload, so hearts stop at full and survive saving.
        Data.lastHeart = Data.lastHeart.AddMinutes(-20);
        Run(1);
        Load("Menu");
        Assert.Equal(10, Data.hearts);
    }

    [Fact]
    public void SavedData_ThereOnTheNextStart () {
        Data.got_themes.Add(1);
        Data.lastGift = new DateTime(2026, 1, 2);
        Game.instance.SaveData();

        Load("Menu");
        // Theme 0 is already owned in a new save, so the list becomes 0, 1.
        Assert.Equal(new[] { 0, 1 }, Data.got_themes);
        Assert.Equal(new DateTime(2026, 1, 2), Data.lastGift);
    }

    [Fact]
    public void LevelList_Numbered_PressStartsThatLevel_NotWithoutHearts () {
        ui.OpenLevels();
        Run(2);
        LevelUI[] levels = All<LevelUI>();
        Assert.Equal(new[] { "1", "2", "3" }, levels.Select(l => l.TextUI.text));

        Data.hearts = 0;
        // With no hearts the press does nothing, and the Menu's UIManager is still there.
        levels[1].Play();
        Assert.NotEmpty(All<UIManager>());

        Data.hearts = 1;
        levels[1].Play();
        // The pressed level's descriptor becomes the match's own, and the Game scene with its
        // Center loads.
        Assert.Same(Scenes.Levels.list[1], Scenes.Match.Descriptor);
        Assert.NotEmpty(All<Center>());
    }
}
