// A stand-in for the Unity player: it loads a scene's plain-text layout, fills the scripts' fields,
// calls their Start, then runs frames: the keys pressed or the button clicked, each script's Update,
// and the scene that a script asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityPlayer
{
    public class Player
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly game = Assembly.Load("Assembly-CSharp");

        readonly string folder;
        readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        readonly List<(string field, GameObject obj)> layout = new List<(string field, GameObject obj)>();

        public Player(string folder)
        {
            this.folder = folder;
        }

        public string scene { get; private set; }

        public bool quit => Application.quitRequested;

        // <script class>, or <field> <x> <y> [<name>], a line each.
        public void Load(string sceneName)
        {
            scene = sceneName;
            scripts.Clear();
            layout.Clear();
            GameObject.scene.Clear();
            foreach (string line in File.ReadAllLines(Path.Combine(folder, sceneName + ".txt")))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 1)
                {
                    scripts.Add((MonoBehaviour)Activator.CreateInstance(game.GetType(words[0], true)));
                }
                else if (words.Length > 1)
                {
                    GameObject obj = new GameObject { name = words.Length > 3 ? words[3] : words[0] };
                    obj.transform.position = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    layout.Add((words[0], obj));
                }
            }
            foreach ((string field, GameObject obj) in layout)
            {
                foreach (MonoBehaviour script in scripts)
                {
                    script.GetType().GetField(field, Members)?.SetValue(script, obj);
                }
            }
            // Only Start is called; Unity calls Awake and OnEnable before it.
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Start");
            }
        }

        // The KeyCode names of the keys pressed in this frame, or "click <script class>".
        public void Frame(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Input.keysDown.Clear();
            Application.quitRequested = false;
            if (words.Length == 2 && words[0] == "click")
            {
                Call(scripts.First(script => script.GetType().Name == words[1]), "onClick");
            }
            else
            {
                foreach (string key in words)
                {
                    Input.keysDown.Add(Enum.Parse<KeyCode>(key));
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }
            string next = SceneManager.requested;
            SceneManager.requested = null;
            if (next != null)
            {
                Load(next);
            }
        }

        // "<name> <x> <y>" for each active object of the layout that is still in the scene.
        public IEnumerable<string> Objects()
        {
            return layout
                .Where(entry => entry.obj.activeSelf && GameObject.scene.Contains(entry.obj))
                .Select(entry => string.Create(CultureInfo.InvariantCulture, $"{entry.obj.name} {entry.obj.transform.position.x:F2} {entry.obj.transform.position.y:F2}"));
        }

        static void Call(MonoBehaviour script, string method)
        {
            script.GetType().GetMethod(method, Members)?.Invoke(script, null);
        }
    }
}
