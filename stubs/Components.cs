// Stand-in for the engine's built-in components and assets: renderer, rigidbody, sphere colliders
// and physics, audio, animation states, camera, GUI textures, textures and clips. Nothing is drawn
// or heard: sounds played are printed as events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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

    public class AudioClip : Object { }

    public class AnimationClip : Object
    {
        /// <summary>
        /// Every clip lasts a fixed 1 s here, whereas in Unity the length comes from the clip's
        /// keyframes.
        /// </summary>
        public float length = 1;
    }

    public class Renderer : Behaviour { }

    public class GUITexture : Behaviour
    {
        /// <summary>Screen pixels, y up.</summary>
        public Rect pixelInset;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
    }

    /// <summary>Every collider is a sphere of this radius about its centre.</summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
        public Vector3 center;
        internal Vector3 WorldCenter => transform.position + transform.rotation * center;
    }

    /// <summary>
    /// This capsule has no height or direction and is tested as a sphere of radius around center,
    /// unlike Unity's capsule.
    /// </summary>
    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Unlike Unity, which ignores the y speed, applies gravity and stops at colliders, this
        /// moves by the full speed times deltaTime and always returns true.
        /// </summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += speed * Time.deltaTime;
            return true;
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>The nearest enabled collider on an active scene object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var g in Engine.SceneObjects())
                foreach (var c in g.components.OfType<Collider>())
                {
                    if (!c.enabled) continue;
                    Vector3 oc = ray.origin - c.WorldCenter;
                    float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - c.radius * c.radius;
                    float disc = b * b - q;
                    if (q <= 0 || disc < 0) continue;
                    float t = -b - (float)Math.Sqrt(disc);
                    if (t < 0 || t >= best) continue;
                    best = t;
                    Vector3 p = ray.origin + ray.direction * t;
                    hit = new RaycastHit { point = p, normal = (p - c.WorldCenter).normalized, collider = c };
                }
            return hit.collider != null;
        }

        /// <summary>Gravity on free rigidbodies, then trigger and collision messages for new overlaps.</summary>
        internal static void Step(float dt, List<Collider> colliders, IEnumerable<Rigidbody> bodies, HashSet<(Collider, Collider)> touching)
        {
            foreach (var body in bodies.Where(r => !r.isKinematic && r.useGravity))
            {
                body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
            }
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (Vector3.Distance(a.WorldCenter, b.WorldCenter) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        // Triggers fire here even when neither object has a rigidbody, which Unity
                        // requires for trigger messages.
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else if (a.rigidbody != null || b.rigidbody != null)
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volume = 1)
        {
            if (enabled && gameObject.activeInHierarchy) Engine.Print("sound " + clip?.name);
        }

        /// <summary>
        /// This only prints and ignores volume, where Unity plays the clip from a temporary source
        /// at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
            => Engine.Print("sound " + clip?.name + " at " + position);
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public enum PlayMode { StopSameLayer, StopAll }
    public enum WrapMode { Default, Once, Loop, ClampForever }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1, time, weight;
        public int layer;
        public WrapMode wrapMode;
        public bool enabled;
        internal float fade;
        public float length => clip.length;
        public float normalizedTime { get => time / length; set => time = value * length; }
        internal void Stop() { enabled = false; time = 0; weight = 0; }
        internal AnimationState Copy() => (AnimationState)MemberwiseClone();
    }

    /// <summary>States by clip name. A playing state moves by deltaTime times its speed each frame.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;

        public void AddClip(AnimationClip clip, string name) => states[name] = new AnimationState { name = name, clip = clip };

        internal void CopyFrom(Animation other)
        {
            states = other.states.ToDictionary(p => p.Key, p => p.Value.Copy());
        }

        public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer) => Start(name, 0, mode);
        public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Start(name, fadeLength, mode);

        bool Start(string name, float fadeLength, PlayMode mode)
        {
            var s = this[name];
            if (s == null) return false;
            foreach (var other in states.Values)
                if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) other.Stop();
            if (!s.enabled) s.weight = 0;
            s.enabled = true;
            s.fade = fadeLength;
            if (fadeLength <= 0) s.weight = 1;
            return true;
        }

        public void Stop(string name) => this[name]?.Stop();
        public void Stop() { foreach (var s in states.Values) s.Stop(); }
        public bool IsPlaying(string name) => this[name]?.enabled == true;
        public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();

        internal void Step(float dt)
        {
            foreach (var s in states.Values.Where(s => s.enabled))
            {
                s.weight = s.fade <= 0 ? 1 : Math.Min(1, s.weight + dt / s.fade);
                s.time += dt * s.speed;
                if (s.wrapMode == WrapMode.Loop) continue;
                if (s.wrapMode == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0, s.length);
                else if (s.speed > 0 && s.time >= s.length || s.speed < 0 && s.time <= 0) s.Stop();
            }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The active, enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.SceneObjects().Where(g => g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// The ray starts at the camera's position, whereas Unity's starts on the near clip plane.
        /// </summary>
        public Ray ViewportPointToRay(Vector3 p)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float w = h * Screen.width / Screen.height;
            var local = new Vector3((p.x - 0.5f) * 2 * w, (p.y - 0.5f) * 2 * h, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
