// Stand-in for the Unity engine's modules that the game uses: scene loading, the event system and the UI
// graphics (see UnityEngine.cs). Scenes are built by what the host registers; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        //What builds each scene, registered by the host
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene (string name) {
            foreach (GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
            Engine.coroutines.Clear();
            Time.timeSinceLevelLoad = 0;
            scenes[name]();
        }
    }
}

namespace UnityEngine.EventSystems {
    public class EventSystem : MonoBehaviour {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        private void Awake () => current = this;
    }
}

namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour { public Color color; }
    public class Image : Graphic { public Sprite sprite; }
    public class Text : Graphic { public string text; }
}
