// Stand-in for Unity (not Unity itself): cameras, sprites, sound and GUI kept as state only; nothing
// is drawn or heard. The GUI labels drawn in the last frame are in Engine.Labels.
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // Always projects as an unrotated orthographic camera, unlike Unity, which uses the
            // camera's own projection and rotation.
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x + w) / (2 * w) * Screen.width, (p.y - c.y + h) / (2 * h) * Screen.height, p.z - c.z);
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public Bounds bounds { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            // The pivot is ignored and the bounds stay centred on the origin, unlike Unity, which
            // places them by the pivot.
            return new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit)) };
        }
    }

    public struct SortingLayer { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        public Bounds bounds
        {
            get { return new Bounds(transform.position, sprite == null ? Vector3.zero : Vector3.Scale(sprite.bounds.size, transform.lossyScale)); }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays nothing; isPlaying stays true until the clip's length has gone by.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public float volume = 1f;
        float _startedAt, _pausedAt = -1f;
        bool _playing;

        public bool isPlaying
        {
            get { return _playing && clip != null && (loop || Time.unscaledTime - _startedAt < clip.length); }
        }

        public void Play()
        {
            _playing = true;
            _startedAt = Time.unscaledTime;
            _pausedAt = -1f;
        }

        public void Stop() { _playing = false; }

        public void Pause()
        {
            if (!isPlaying)
                return;
            _playing = false;
            _pausedAt = Time.unscaledTime;
        }

        public void UnPause()
        {
            if (_pausedAt < 0f)
                return;
            _startedAt += Time.unscaledTime - _pausedAt;
            _pausedAt = -1f;
            _playing = true;
        }

        /// <summary>
        /// Both do nothing here, unlike Unity, which plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        /// <summary>
        /// Width is a fixed 10 per character and height 20, not measured from a font as in Unity.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) { return new Vector2(content.text.Length * 10, 20); }
    }

    public class GUISkin
    {
        public GUIStyle GetStyle(string styleName) { return new GUIStyle(); }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Engine.Labels.Add(content.text); }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum FullScreenMovieControlMode { CancelOnInput }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Engine.Calls.Add("PlayFullScreenMovie " + path);
        }
    }
}
