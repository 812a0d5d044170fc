// Stand-in for the Unity engine's static services: Time, Input, Random, Application,
// Resources, LayerMask, SystemInfo and WWW.
using System;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        // A frame is a fixed 0.02 s of real time.
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public enum KeyCode { A, D, Space }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static KeyCode? m_Key;
        internal static Touch? m_Touch;

        public static bool GetKeyDown(KeyCode key) { return m_Key == key; }
        public static int touchCount { get { return m_Touch.HasValue ? 1 : 0; } }
        /// <summary>
        /// Any index gives the one touch, and with no touch this throws InvalidOperationException,
        /// where Unity rejects an index out of range.
        /// </summary>
        public static Touch GetTouch(int index) { return m_Touch.Value; }
    }

    public static class Random
    {
        static System.Random m_Random = new System.Random();

        public static void InitState(int seed) { m_Random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : m_Random.Next(min, max); }
        /// <summary>
        /// Never returns max itself, since NextDouble stays below 1; Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)m_Random.NextDouble() * (max - min); }
    }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static string loadedLevelName;

        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }

        // Opens nothing: prints the address and keeps it.
        public static void OpenURL(string url)
        {
            Engine.openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return Engine.Load<T>(path); }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            int layer;
            return Engine.m_Layers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }
}
