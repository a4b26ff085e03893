// Stand-in for Unity's media: Animator and AudioSource record what they are asked and the engine
// prints it; sprites are blank placeholders with a size; renderers and the camera hold their settings.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string LastState { get; private set; } = "";
        public IReadOnlyDictionary<string, object> Parameters { get { return parameters; } }

        void Record(string what)
        {
            Engine.Print("[animator] " + name + ": " + what);
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Record("trigger " + name);
        }

        public void SetBool(string name, bool value)
        {
            if (!(parameters.TryGetValue(name, out object old) && old is bool b && b == value))
            {
                Record(name + " = " + value);
            }
            parameters[name] = value;
        }

        public void SetFloat(string name, float value) { parameters[name] = value; }

        public void Play(string stateName)
        {
            if (LastState != stateName)
            {
                Record("play " + stateName);
            }
            LastState = stateName;
        }

        /// <summary>
        /// The hash is ignored in this stub. It replays the last state name, or "default" when none
        /// has been played, whereas Unity plays the state whose name hashes to the argument.
        /// </summary>
        public void Play(int stateNameHash) { Play(LastState == "" ? "default" : LastState); }

        public void Rebind()
        {
            parameters.Clear();
            LastState = "";
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(LastState); }

        internal override void ResetCopy()
        {
            base.ResetCopy();
            parameters = new Dictionary<string, object>();
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        public AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) { return state == name; }
    }

    public class AudioClip : Object
    {
        public float length = 1f;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        float playedAt = float.NegativeInfinity;
        float playingFor;

        public int PlayCount { get; private set; }

        public bool isPlaying { get { return Time.unscaledTime < playedAt + playingFor; } }

        public void Play()
        {
            PlayCount++;
            playedAt = Time.unscaledTime;
            playingFor = clip != null ? clip.length : 0f;
            Engine.Print("[sound] " + (clip != null ? clip.name : name));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            PlayCount++;
            Engine.Print("[sound] " + name + " " + (oneShot != null ? oneShot.name : ""));
        }

        public void Stop()
        {
            playingFor = 0f;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.Print("[sound] " + (clip != null ? clip.name : "clip"));
        }

        internal override void ResetCopy()
        {
            base.ResetCopy();
            PlayCount = 0;
            playedAt = float.NegativeInfinity;
            playingFor = 0f;
        }
    }

    // A blank placeholder with a size in world units.
    public class Sprite : Object
    {
        public Vector2 size = new Vector2(1, 1);

        public Sprite(string name)
        {
            this.name = name;
        }

        public Sprite(string name, Vector2 size) : this(name)
        {
            this.size = size;
        }

        public Bounds bounds { get { return new Bounds(Vector3.zero, size); } }
    }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";

        /// <summary>
        /// Renderers without their own override, such as MeshRenderer, give a zero-size box at the
        /// transform's position here; Unity computes the box from the rendered geometry.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            get
            {
                Vector2 size = sprite != null ? sprite.size : Vector2.zero;
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // The camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        // Screen and world share their units here.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
