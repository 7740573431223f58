// Stand-in for Unity's UnityEngine (the engine is not here): the plain types, the clock, the log,
// the random generator and JsonUtility that the scripts, the scene host and the tests call.
// Sprite and AudioClip are blank placeholders.
using System;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class ScriptableObject
    {
    }

    public class Sprite
    {
        public string name;
    }

    public class AudioClip
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
    }

    public static class ColorUtility
    {
        /// <summary>
        /// "RRGGBB", each channel clamped to 0..1 and scaled to 0..255.
        /// </summary>
        public static string ToHtmlStringRGB(Color color)
        {
            return Channel(color.r) + Channel(color.g) + Channel(color.b);
        }

        static string Channel(float value)
        {
            return ((int)Math.Round(Math.Clamp(value, 0f, 1f) * 255f)).ToString("X2");
        }
    }

    /// <summary>
    /// Advanced by PlayerLoop.RunFrame. Time.timeScale scales time and deltaTime, not unscaledTime
    /// or realtimeSinceStartup.
    /// </summary>
    public static class Time
    {
        public static float time, unscaledTime, deltaTime, realtimeSinceStartup;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Reads the JSON object's fields into the public fields of objectToOverwrite.
        /// </summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            object read = JsonSerializer.Deserialize(json, objectToOverwrite.GetType(), options);
            foreach (FieldInfo field in objectToOverwrite.GetType().GetFields())
            {
                field.SetValue(objectToOverwrite, field.GetValue(read));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
}
