// Stand-in for the Unity engine: what the scripts and the host use. Sounds and URLs are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;
        // The methods Invoke was asked for, with the seconds left before the host calls them.
        public readonly Dictionary<string, float> invoked = new();

        /// <summary>
        /// A repeated Invoke of one name replaces its pending delay in this stub, while Unity
        /// schedules each call.
        /// </summary>
        public void Invoke(string methodName, float time) => invoked[methodName] = time;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        private readonly List<MonoBehaviour> components = new();

        public GameObject(string name) => this.name = name;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Sprite { }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory for this process only, while Unity's PlayerPrefs persist
        /// between runs.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new();

        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Random
    {
        // As in Unity, the maximum is excluded.
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static string loadedLevelName;
        // The level LoadLevel asked for; the host loads it.
        public static string requestedLevel;
        public static string openedURL;

        public static void LoadLevel(string name) => requestedLevel = name;

        public static void OpenURL(string url) => Console.WriteLine("open " + (openedURL = url));
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
        public Color color;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
