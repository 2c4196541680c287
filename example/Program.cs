// The start, doing the engine's part: it loads the menu, runs frames, passes on stdin's actions, one a line,
// printing after each what the player sees.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {
    //Frames after an action: enough for the game to answer
    const int FRAMES = 30;

    public static void Main () {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Act(line));
    }

    public static string Start () {
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        return Run(FRAMES);
    }

    public static string Act (string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string heard = string.Empty;
        int frames = FRAMES;

        switch (words.FirstOrDefault()) {
            case null: break;
            case "tap": Engine.Tap(); break;
            case "wait": frames = int.Parse(words[1]); break;
            case "load": SceneManager.LoadScene(words[1]); break;
            case "rewarded": Ads.Rewarded(() => heard = "ad: success\n", failed => heard = failed ? "ad: failed\n" : "ad: skipped\n"); break;
            case "interstitial": Ads.Show(() => heard = "ad: done\n"); break;
            default: Press(words[0], words[1]); break;
        }
        return heard + Run(frames);
    }

    //As a Unity Button calls it: the public method of a script on the active GameObject so named (NAME#N: the N-th)
    static void Press (string name, string method) {
        string[] at = name.Split('#');
        MonoBehaviour script = Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.gameObject.name == at[0] && s.GetType().GetMethod(method) != null).ElementAt(at.Length > 1 ? int.Parse(at[1]) - 1 : 0);
        script.GetType().GetMethod(method).Invoke(script, null);
    }

    static string Run (int frames) {
        for (int i=0; i < frames; i++) Engine.Frame();

        //The open screens and every Text shown
        UIManager ui = Object.FindObjectsOfType<UIManager>().FirstOrDefault();
        string seen = ui == null ? string.Empty : "screens:" + string.Concat(new[] { ui.Title, ui.Shop, ui.Skins, ui.Powers, ui.Menu, ui.Levels, ui.Credits }.Where(g => g.activeSelf).Select(g => " " + g.name)) + "\n";
        return seen + string.Concat(Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + ": " + t.text + "\n"));
    }
}
