// Stand-in for the Unity engine's UI, audio and scene modules: only the members the game's scripts
// call, and the click action that the example presses.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public Action onClick;
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            Debug.Log($"mixer: {name} = {value}");
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is swapped at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}
