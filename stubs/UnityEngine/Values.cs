// Stand-in for the Unity engine: vectors, random numbers, logging, attributes, and plain stand-ins
// for the audio, animation and asset types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = Distance(current, target);
            return distance <= maxDistanceDelta || distance == 0 ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public record struct Vector2(float x, float y)
    {
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Quaternion
    {
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The result never reaches maxInclusive here because NextDouble stays below 1. Unity's
        /// float Range can return the maximum.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        /// <summary>
        /// Here the context argument is ignored and every message goes to standard output. Unity
        /// shows messages in its console and uses the context to highlight that object. The
        /// "Warning: " and "Error: " prefixes are also text that Unity does not add.
        /// </summary>
        public static void Log(object message, Object context = null) => Console.WriteLine(message);

        public static void LogWarning(object message, Object context = null) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message, Object context = null) => Console.WriteLine("Error: " + message);
    }

    public class SerializeField : Attribute
    {
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>A plain stand-in: plays nothing.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    /// <summary>A plain stand-in: keeps the parameters it is given.</summary>
    public class Animator : Component
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name) => parameters[name] = true;

        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class AnimationEvent
    {
        public string functionName;
    }

    public class AnimationClip : Object
    {
        AnimationEvent[] stored = new AnimationEvent[0];

        /// <summary>As in Unity, reads and writes copies: a changed event counts once the array is set back.</summary>
        public AnimationEvent[] events
        {
            get => Copy(stored);
            set => stored = Copy(value);
        }

        static AnimationEvent[] Copy(AnimationEvent[] events) =>
            Array.ConvertAll(events, e => new AnimationEvent { functionName = e.functionName });
    }

    public class Texture2D : Object
    {
    }

    public class ScriptableObject : Object
    {
    }
}
