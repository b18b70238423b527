// Stand-in for the Unity engine's static services (Time, Screen, Input, GUI, Debug, Random,
// Resources) and its frame loop (EngineHost, the host's part): not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class GUI
    {
        // The boxes drawn in the current frame, with their text.
        public static readonly List<KeyValuePair<Rect, string>> Boxes = new List<KeyValuePair<Rect, string>>();

        public static void Box(Rect position, string text)
        {
            Boxes.Add(new KeyValuePair<Rect, string>(position, text));
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : Source.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)Source.NextDouble() * (max - min);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Assets.TryGetValue(path, out Object asset);
            return asset;
        }

        // The host's part: registers an asset under a path. A GameObject becomes a prefab, out of the scene.
        public static void Register(string path, Object asset)
        {
            (asset as GameObject)?.MakeAsset();
            Assets[path] = asset;
        }
    }

    // The host's part: runs frames over the scene, as the engine's player loop would.
    public static class EngineHost
    {
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            GUI.Boxes.Clear();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour m in live.Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            foreach (MonoBehaviour m in Live())
            {
                m.Call("Update");
            }
            foreach (MonoBehaviour m in Live())
            {
                m.Call("OnGUI");
            }
        }

        public static void RunFrames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame(deltaTime);
            }
        }

        // Empties the scene.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.Scene.ToList())
            {
                go.DestroyAll();
            }
        }

        private static List<MonoBehaviour> Live()
        {
            return GameObject.Scene.Where(g => g.activeInHierarchy).ToList()
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled && !m.destroyed && m.awoken).ToList();
        }
    }
}
