using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Game : MonoBehaviour 
{
    public static Game instance;

    public ObjectList Themes;

    public GameData Data;
    public System.Action OnDataChanged;

    private Theme Theme;

    private string DataPath;

    private void Awake () {
        instance = this;
        DataPath = Path.Combine(Application.persistentDataPath, "game.dat");

        if (File.Exists(DataPath)) {
            using (FileStream file = File.OpenRead(DataPath)) {
                Data = (GameData)new BinaryFormatter().Deserialize(file);
            }
        } else {
            Data = new GameData();
        }

        UpdateTheme();
    }

    public void SaveData () {
        using (FileStream file = File.Create(DataPath)) {
            new BinaryFormatter().Serialize(file, Data);
        }

        OnDataChanged?.Invoke();
    }

    public void UpdateTheme () {
        Theme = (Theme)Themes.list[Data.current_theme];
    }

    public Color GetColor (int index) {
        return Theme.colors[index];
    }

    public string GetColorHex (int index) {
        return Theme.colors_hex[index];
    }

    //One heart back for each full 5 minutes, up to 10
    public void UpdateHearts () {
        System.DateTime now = System.DateTime.Now;

        if (!Data.countingHearts) {
            Data.countingHearts = true;
            Data.lastHeart = now;
            SaveData();
        }

        int back = (int)((now - Data.lastHeart).TotalMinutes / 5);

        if (back > 0) {
            Data.hearts = System.Math.Min(Data.hearts + back, 10);
            Data.lastHeart = Data.lastHeart.AddMinutes(back * 5);
            Data.countingHearts = Data.hearts < 10;
            SaveData();
        }
    }
}
