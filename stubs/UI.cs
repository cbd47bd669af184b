// Stand-in for the Unity engine (no registry serves it): UI values that src/ writes, and a scene
// manager that builds a scene with the builder that the example registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string active;
        internal static string pending;

        // At the end of the running frame, or at once between frames; static fields stay.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.inFrame)
            {
                Load();
            }
        }

        internal static void Load()
        {
            GameObject.scene.Clear();
            Engine.coroutines.Clear();
            Engine.contacts.Clear();
            active = pending;
            pending = null;
            builders[active]();
        }
    }
}
