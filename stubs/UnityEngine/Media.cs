// Stand-in for the Unity engine, written for this project: what stands for the renderer, the
// speaker and the navigation mesh: cameras, the immediate-mode GUI (recorded, not drawn), audio
// (recorded, not heard), animations, particles and navigation agents. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Font : Object { }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIText : Behaviour
    {
        public Vector2 pixelOffset;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) { Host.Draw("texture", position, image == null ? null : image.name); }
        /// <summary>
        /// The style argument is ignored in this stub, while Unity's GUI.Label draws the text with
        /// that style.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Host.Draw("label", position, text); }
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            Host.Draw("scrollbar", position, "value " + value + " size " + size + " of " + leftValue + ".." + rightValue);
            // The value is returned unchanged, since nothing can drag the bar in this stub, while
            // Unity returns the value the user dragged it to.
            return value;
        }
        public static bool Button(Rect position, Texture image)
        {
            Host.Draw("button", position, image == null ? null : image.name);
            return Host.guiPress.HasValue && position.Contains(Host.guiPress.Value);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float ends = -1;

        // Sound runs in real time, as Unity's does while time is frozen: a source stops when its clip
        // has ended.
        public bool isPlaying { get { return Host.RealTime < ends; } }

        public void Play() { ends = clip == null ? -1 : Host.RealTime + clip.length; Host.Sound(clip, transform.position, volume); }
        public void Stop() { ends = -1; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Host.Sound(clip, transform.position, volume * volumeScale); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Sound(clip, position, 1); }
    }

    public enum WrapMode { Once = 1 }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public int layer;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        /// <summary>
        /// This stub returns true whether or not the object has a clip by that name, while Unity's
        /// Animation.Play returns false when the animation can't be played.
        /// </summary>
        public bool Play(string animation) { Host.Print("animation " + name + " plays " + animation); return true; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool stopped, hasPath;
        Vector3 target;
        public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }

        public void Stop(bool stopUpdates) { stopped = true; }
        public void Resume() { stopped = false; }
        internal override void Tick(float dt)
        {
            // The agent slides straight toward its destination at a fixed speed, with no path
            // finding, acceleration or avoidance, unlike Unity's agent, which follows a path over
            // the navigation mesh.
            if (enabled && hasPath && !stopped) transform.position = Vector3.MoveTowards(transform.position, target, speed * dt);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        float aspect { get { return (float)Screen.width / Screen.height; } }
        float tanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }

        public static Camera main
        {
            get
            {
                foreach (var g in Host.Scene())
                    if (g.tag == "MainCamera") { var c = g.GetComponent<Camera>(); if (c && c.enabled) return c; }
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((l.x / (l.z * tanHalf * aspect) + 1) / 2 * Screen.width, (l.y / (l.z * tanHalf) + 1) / 2 * Screen.height, l.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var l = new Vector3((2 * position.x / Screen.width - 1) * tanHalf * aspect, (2 * position.y / Screen.height - 1) * tanHalf, 1);
            Vector3 d = transform.rotation * l;
            return new Ray(transform.position + d * nearClipPlane, d);
        }

        // Left, right, bottom, top, near and far, each facing into the view.
        internal Plane[] Frustum()
        {
            Quaternion r = transform.rotation;
            Vector3 p = transform.position, f = r * Vector3.forward;
            float a = tanHalf * aspect, b = tanHalf;
            return new[] {
                new Plane(r * new Vector3(1, 0, a), p), new Plane(r * new Vector3(-1, 0, a), p),
                new Plane(r * new Vector3(0, 1, b), p), new Plane(r * new Vector3(0, -1, b), p),
                new Plane(f, p + f * nearClipPlane), new Plane(-f, p + f * farClipPlane) };
        }
    }

    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera) { return camera.Frustum(); }
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (var p in planes)
            {
                Vector3 e = bounds.extents, c = bounds.center;
                var far = new Vector3(c.x + (p.normal.x >= 0 ? e.x : -e.x), c.y + (p.normal.y >= 0 ? e.y : -e.y), c.z + (p.normal.z >= 0 ? e.z : -e.z));
                if (Vector3.Dot(p.normal, far) + p.distance < 0) return false;
            }
            return true;
        }
    }
}
