// Stand-in for Unity's scene objects that the game's scripts use: math types, camera, audio and art.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { public float x, y, z, w; }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.live);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float value) => alpha = value;
        public float GetAlpha() => alpha;
    }

    /// <summary>Art is a blank placeholder with a name.</summary>
    public class Sprite : Object { }

    public class Font : Object
    {
        public int lineHeight = 20;
    }

    /// <summary>Sound is a blank placeholder with a name.</summary>
    public class AudioClip : Object { }

    /// <summary>A plain audio device: it keeps what plays, at what volume, and the last one-shot sound.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip, lastOneShot;
        public float volume = 1;
        public bool playOnAwake = true, ignoreListenerPause, ignoreListenerVolume;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;

        void OnEnable()
        {
            if (playOnAwake) Play();
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
}
