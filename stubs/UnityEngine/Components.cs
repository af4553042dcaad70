// Stand-in for the Unity engine (not the engine itself): the built-in components that the scripts
// use, with no renderer and no sound device; AudioSource records what it played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Width over height, set by the host: a 4:3 portrait screen is 0.75.
        public float aspect = 0.5625f;
        public float fieldOfView = 60;
        public Color backgroundColor;
        public int pixelHeight = 1280;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.scene)
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.isActiveAndEnabled) return c;
                }
                return null;
            }
        }

        // A plain perspective mapping of a screen point (pixels, z the depth) for an unrotated camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), w = h * aspect;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / (pixelHeight * aspect) * 2 - 1) * w, c.y + (p.y / pixelHeight * 2 - 1) * h, c.z + p.z);
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        // What every source played, the source's or the clip's name, in order.
        public static List<string> played = new List<string>();
        public float volume = 1;

        public void Play() { played.Add(name); }

        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip.name); }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        readonly List<Vector3> points = new List<Vector3>();

        public int positionCount { get { return points.Count; } }

        public void SetVertexCount(int count)
        {
            while (points.Count < count) points.Add(new Vector3());
            points.RemoveRange(count, points.Count - count);
        }

        public void SetPosition(int index, Vector3 position) { points[index] = position; }

        public Vector3 GetPosition(int index) { return points[index]; }
    }
}
