// What scene files and assets hold in Unity: the scenes "Menu" and "Game" built in code, with blank placeholder
// art, and the assets both share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
    public static Match Match = ScriptableObject.CreateInstance<Match>();
    public static LevelList Levels = ScriptableObject.CreateInstance<LevelList>();
    static ObjectList Themes = ScriptableObject.CreateInstance<ObjectList>();
    static ObjectList Backgrounds = ScriptableObject.CreateInstance<ObjectList>();
    static List<GameObject> made = new List<GameObject>();

    static Scenes () {
        Theme classic = ScriptableObject.CreateInstance<Theme>(), night = ScriptableObject.CreateInstance<Theme>();
        classic.theme_name = "Classic";
        night.theme_name = "Night";
        night.id = night.price = 1;
        classic.preview = night.preview = new Sprite();
        Array.Reverse(night.colors);
        Array.Reverse(night.colors_hex);
        Themes.list = new[] { classic, night };

        var background = ScriptableObject.CreateInstance<Background>();
        background.sprite = new Sprite { name = "Stars" };
        Backgrounds.list = new[] { background };

        Levels.list = new[] {
            Level(0, false, 0, 3, (ColorType.Red, 3)),
            Level(1, true, 2, 2, (ColorType.Red, 2), (ColorType.Blue, 2)),
            Level(2, false, 3, 4, (ColorType.Red, 1), (ColorType.Blue, 1), (ColorType.Green, 2))
        };
    }

    public static void Register () {
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["Game"] = Play;
    }

    //Turns one way for the first 2 s of 4, then back
    public static Level Level (int id, bool invertOnTap, int obstacles, float speed, params (ColorType color, int amount)[] objectives) {
        var level = ScriptableObject.CreateInstance<Level>();
        (level.id, level.invertOnTap, level.obstacles, level.duration) = (id, invertOnTap, obstacles, 4);
        level.objectives = objectives.Select(o => new Objective { color = o.color, amount = o.amount }).ToArray();
        level.movements = new[] { new Movement { step = .5f, rotationSpeed = speed }, new Movement { step = 1, rotationSpeed = -speed } };
        return level;
    }

    //A GameObject with its components, inactive until Open, wired as a scene: shared Match and levels, own Text
    static T Make<T> (string name, Transform parent = null, params Type[] more) where T : Component {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        foreach (Type type in more.Prepend(typeof(T)).Where(t => t != typeof(Transform))) go.AddComponent(type);
        made.Add(go);
        T script = go.GetComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields()) {
            f.SetValue(script, f.FieldType == typeof(Match) ? Match : f.FieldType == typeof(LevelList) ? Levels : f.FieldType == typeof(Text) ? go.GetComponent<Text>() : f.GetValue(script));
        }
        return script;
    }

    //Activates what was made, in order, but the prefabs and the screens that start closed
    static void Open (params GameObject[] closed) {
        foreach (GameObject go in made) go.SetActive(!closed.Contains(go));
        made.Clear();
    }

    static void Menu () {
        Make<Game>("Game").Themes = Themes;
        Make<Translator>("Translator").Strings = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "strings.txt")));
        Transform canvas = Make<Transform>("Canvas");
        Make<DisplayBanner>("Banner", canvas);
        var ui = Make<UIManager>("UI", canvas, typeof(AudioSource));
        ui.SFX = ui.GetComponent<AudioSource>();
        foreach (string screen in new[] { "Title", "Shop", "Skins", "Powers", "Menu", "Levels", "Credits" }) {
            typeof(UIManager).GetField(screen).SetValue(ui, Make<Transform>(screen, canvas).gameObject);
        }

        Transform title = ui.Title.transform;
        Make<DisplayCoins>("Coins", title, typeof(Text));
        Make<DisplayHearts>("Hearts", title, typeof(Text));
        Make<DisplayHeartsTimer>("HeartsTimer", title, typeof(Text));
        var gift = Make<DisplayGift>("Gift", title, typeof(Image));
        gift.Button = gift.GetComponent<Image>();
        gift.spr_active = new Sprite { name = "GiftActive" };
        gift.spr_inactive = new Sprite { name = "GiftInactive" };
        gift.TimerText = Make<Text>("GiftTimer", gift.transform);
        gift.Timer = gift.TimerText.gameObject;
        gift.VFX = Make<Transform>("GiftVFX", gift.transform).gameObject;
        var background = Make<DisplayBackground>("Background", title, typeof(Image));
        background.BackgroundList = Backgrounds;
        background.BackgroundImage = background.GetComponent<Image>();

        Make<DisplayCoins>("Wallet", ui.Shop.transform, typeof(Text)).DisplaySign = true;
        foreach (Theme theme in Themes.list) {
            var item = Make<ThemeItemUI>("Theme" + theme.id, ui.Skins.transform, typeof(Image));
            item.Theme = theme;
            item.Preview = item.GetComponent<Image>();
            item.ThemeName = Make<Text>("Name", item.transform);
            item.Selected = Make<Text>("Selected", item.transform).gameObject;
            item.Price = Make<Text>("Price", item.transform);
            item.BuyButton = item.Price.gameObject;
        }
        for (int i=0; i < 4; i++) {
            Make<DisplayPowers>("Power" + i, ui.Powers.transform, typeof(Text)).PowerID = i;
        }

        var list = Make<DisplayLevelList>("LevelList", ui.Levels.transform);
        list.Content = list.transform;
        var level = Make<LevelUI>("Level", null, typeof(Text));
        list.LevelPrefab = level.gameObject;

        Open(ui.Shop, ui.Skins, ui.Powers, ui.Menu, ui.Levels, ui.Credits, level.gameObject);
    }

    //A cell moving 1 a frame up from -5.75 meets a pin head at the bottom (2.2 out) a frame before the centre
    static void Play () {
        Make<Game>("Game").Themes = Themes;
        var center = Make<Center>("Center", null, typeof(Collider2D));
        center.gameObject.tag = "Center";
        center.GetComponent<Collider2D>().radius = 1.5f;
        foreach (string part in new[] { "Border", "Obstacles", "Coins" }) {
            typeof(Center).GetField(part).SetValue(center, Make<Transform>(part, center.transform));
        }
        center.BorderSlice = Make<SpriteRenderer>("BorderSlice").gameObject;
        center.BorderSprites = Enumerable.Repeat(new Sprite(), 5).ToArray();

        var pin = Make<Pin>("Pin", null, typeof(LineRenderer), typeof(Collider2D));
        Circle(pin, .4f, 2.2f);
        Make<SpriteRenderer>("Head", pin.transform).transform.localPosition = new Vector3(2.2f, 0);
        center.Pin = pin.gameObject;

        center.Coin = Make<Transform>("Arm").gameObject;
        var coin = Make<Coin>("Coin", center.Coin.transform, typeof(Collider2D));
        Circle(coin, .5f, 3.2f);

        for (int i=0; i < 2; i++) {
            var cell = Make<Cell>("Cell", null, typeof(SpriteRenderer), typeof(Collider2D));
            cell.gameObject.tag = "Cell";
            cell.IS_NEXT = i == 1;
            cell.transform.localPosition = new Vector3(0, i == 0 ? -5.75f : -6.5f);
            cell.transform.localScale = i == 0 ? new Vector3(.08f, .08f, 1) : new Vector3(.03f, .03f, 1);
            Circle(cell, .4f, 0);
        }
        Make<EventSystem>("EventSystem");
        Make<CameraFX>("Camera", null, typeof(Camera)).GetComponent<Camera>().orthographicSize = 7;

        Transform canvas = Make<Transform>("Canvas");
        var background = Make<BackgroundFX>("Background", canvas, typeof(Image));
        background.startLose = new Color(1, .3f, .3f);
        background.endLose = new Color(.5f, 0, 0);
        background.startWin = new Color(.3f, 1, .3f);
        background.endWin = new Color(0, .5f, 0);
        Make<DisplayLevel>("Level", canvas, typeof(Text));
        Make<DisplayObjectives>("Objectives", canvas, typeof(Text));
        Make<DisplayCoins>("Coins", canvas, typeof(Text));

        Open(pin.gameObject, center.Coin, center.BorderSlice);
    }

    static void Circle (Component script, float radius, float offset) {
        var collider = script.GetComponent<Collider2D>();
        collider.radius = radius;
        collider.offset = new Vector3(offset, 0);
    }
}
