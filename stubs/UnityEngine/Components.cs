// Stand-in for Unity's built-in components and assets: Animator, audio, Camera, Canvas, Light, renderers, Material, Sprite, ParticleSystem, Rigidbody, Collider. They keep the values set on them; nothing plays or draws.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> _ints = new Dictionary<string, int>();
        readonly HashSet<string> _triggers = new HashSet<string>();
        public readonly List<string> TriggerLog = new List<string>();
        float _speed = 1f;

        public float speed { get { Check(); return _speed; } set { Check(); _speed = value; } }
        public bool GetBool(string name) { Check(); return _bools.TryGetValue(name, out bool v) && v; }
        public void SetBool(string name, bool value) { Check(); _bools[name] = value; }
        public void SetFloat(string name, float value) { Check(); _floats[name] = value; }
        public void SetInteger(string name, int value) { Check(); _ints[name] = value; }
        /// <summary>
        /// No state machine consumes triggers here, so a set trigger stays set until ResetTrigger.
        /// In Unity, a transition that uses a trigger clears it.
        /// </summary>
        public void SetTrigger(string name) { Check(); _triggers.Add(name); TriggerLog.Add(name); }
        public void ResetTrigger(string name) { Check(); _triggers.Remove(name); }
        public bool IsTriggerSet(string name) { return _triggers.Contains(name); }
        public int GetInteger(string name) { return _ints.TryGetValue(name, out int v) ? v : 0; }
        public float GetFloat(string name) { return _floats.TryGetValue(name, out float v) ? v : 0f; }
    }

    public sealed class AudioClip : Object { }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float panStereo { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public int playCount;
        /// <summary>
        /// This only marks isPlaying and counts the call. Nothing is heard, and isPlaying never
        /// turns false when a clip would end, as it does in Unity.
        /// </summary>
        public void Play() { Check(); isPlaying = true; playCount++; }
        public void Stop() { Check(); isPlaying = false; }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.Objects)
                {
                    if (!go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts { get; set; } = true;
        public float alpha { get; set; } = 1f;
    }

    public sealed class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        bool _enabled = true;
        Material _material;
        public bool enabled { get { Check(); return _enabled; } set { Check(); _enabled = value; } }
        /// <summary>
        /// This returns the stored material itself, or a new empty one on first use, while Unity
        /// hands each renderer its own copy of the shared material.
        /// </summary>
        public Material material { get { Check(); return _material ?? (_material = new Material()); } set { Check(); _material = value; } }
        public bool receiveShadows { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Vector2 size { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class SpriteMask : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class TrailRenderer : Renderer { }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] _positions = new Vector3[0];
        public float widthMultiplier { get; set; } = 1f;
        public int positionCount
        {
            get { return _positions.Length; }
            set { Vector3[] p = new Vector3[Math.Max(0, value)]; Array.Copy(_positions, p, Math.Min(p.Length, _positions.Length)); _positions = p; }
        }
        public void SetPosition(int index, Vector3 position) { Check(); _positions[index] = position; }
        public void SetPositions(Vector3[] positions) { Check(); Array.Copy(positions, _positions, Math.Min(positions.Length, _positions.Length)); }
        public Vector3 GetPosition(int index) { return _positions[index]; }
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> _floats = new Dictionary<int, float>();
        public float GetFloat(int nameID) { return _floats.TryGetValue(nameID, out float v) ? v : 0f; }
        public void SetFloat(int nameID, float value) { _floats[nameID] = value; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            lock (_ids)
            {
                if (!_ids.TryGetValue(name, out int id)) _ids[name] = id = _ids.Count + 1;
                return id;
            }
        }
    }

    public sealed class Sprite : Object { }

    public sealed class ParticleSystem : Component
    {
        bool _playing;
        float _duration = 5f;
        MinMaxCurve _startSize = 1f, _startRotation = 0f;
        float _radius = 1f;

        public bool isPlaying { get { Check(); return _playing; } }
        public MainModule main { get { Check(); return new MainModule(this); } }
        public ShapeModule shape { get { Check(); return new ShapeModule(this); } }
        public void Play() { Check(); _playing = true; }
        public void Stop() { Check(); _playing = false; }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MainModule
        {
            readonly ParticleSystem _ps;
            internal MainModule(ParticleSystem ps) { _ps = ps; }
            public float duration { get { return _ps._duration; } set { _ps._duration = value; } }
            public MinMaxCurve startRotation { get { return _ps._startRotation; } set { _ps._startRotation = value; } }
            public MinMaxCurve startSize { get { return _ps._startSize; } set { _ps._startSize = value; } }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem _ps;
            internal ShapeModule(ParticleSystem ps) { _ps = ps; }
            public float radius { get { return _ps._radius; } set { _ps._radius = value; } }
        }
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        // No physics steps run: the change is applied at once, as one fixed step would (mass 1), in local axes, capped.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            Check();
            Vector3 w = angularVelocity + transform.rotation * torque * (mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1f);
            angularVelocity = w.magnitude > maxAngularVelocity ? w.normalized * maxAngularVelocity : w;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        /// <summary>
        /// This accepts any name and always returns true, while Unity returns false for a name that
        /// is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { _floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return _floats.TryGetValue(name, out value); }
    }
}
