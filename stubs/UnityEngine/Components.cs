// Stand-in for the game engine (UnityEngine): renderers, materials, particles, animators, sounds and
// lights that keep the values the scripts set; a played sound reaches the output. Not the engine; a
// plain replacement so the scripts can run.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material
    {
        public Color color = Color.white;
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
        public void SetColor(string name, Color value) => colors[name] = value;
        /// <summary>
        /// The property name is ignored here: any name moves mainTextureOffset, whereas Unity sets
        /// the offset of the named texture property.
        /// </summary>
        public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
        public void SetTextureScale(string name, Vector2 value) => mainTextureScale = value;
    }

    public class Renderer : Behaviour
    {
        Material[] mats = { new Material() };
        /// <summary>
        /// Here this returns the shared first material itself, whereas Unity's Renderer.material
        /// gives this renderer its own copy on first use.
        /// </summary>
        public Material material { get => mats[0]; set => mats[0] = value; }
        public Material[] materials { get => mats; set => mats = value; }
    }

    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[10];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        public int emitted;
        public float startRotation;
        internal bool emitting = true;
        public void Emit(int count) => emitted += count;
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;
        public string state;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        /// <summary>
        /// Layer and normalized time are ignored here, and only the state name is kept.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class Light : Behaviour { public Color color = Color.white; }
    public class Mesh : Object { }
    public class MeshFilter : Component { public Mesh mesh; }
    public class Sprite : Object { }
    public class CanvasGroup : Component { public bool blocksRaycasts = true; }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, spatialBlend, minDistance, maxDistance, dopplerLevel;
        public bool loop, playOnAwake, isPlaying;
        public AudioRolloffMode rolloffMode;

        /// <summary>
        /// Here isPlaying stays true until Stop, while in Unity it turns false by itself once a
        /// non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Engine.Log("sound: " + (clip ? clip.name : "(none)"));
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip one) => Engine.Log("sound: " + (one ? one.name : "(none)"));
    }
}
