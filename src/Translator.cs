using System.Collections.Generic;
using UnityEngine;

public class Translator : MonoBehaviour 
{
    public static Translator instance;

    //One "key=text" a line
    public TextAsset Strings;

    private Dictionary<string, string> texts = new Dictionary<string, string>();

    private void Awake () {
        instance = this;

        foreach (string line in Strings.text.Split('\n')) {
            int split = line.IndexOf('=');
            if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1).Trim();
        }
    }

    public string GetString (string key) {
        return texts[key];
    }
}
