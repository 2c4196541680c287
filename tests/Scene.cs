using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

//The engine stand-in is one world: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test with its own save folder, in the scenes as the example builds them
public abstract class Scene {
    protected Scene () {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Scenes.Register();
    }

    protected static GameData Data => Game.instance.Data;

    protected static void Load (string scene) {
        SceneManager.LoadScene(scene);
        Run(1);
    }

    protected static void Run (int frames) {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    protected static T[] All<T> () => Object.FindObjectsOfType<T>();
    protected static string Shown (string name) => All<Text>().First(t => t.gameObject.name == name).text;
}
