// Stand-in for the Unity engine's camera, input, animation, particles, sprites and audio. Nothing
// is drawn; a sound that the player would hear is written as one line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        /// <summary>
        /// Screen pixels, (0,0) at the bottom left, to the world point the camera shows there.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = orthographicSize * 2, width = height * aspect;
            Vector3 c = transform.position;
            return new Vector3(c.x - width / 2 + position.x / Screen.width * width, c.y - height / 2 + position.y / Screen.height * height, position.z);
        }
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// This frame's touches and buttons, set by Host for one frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        internal static HashSet<string> buttons = new HashSet<string>();

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        internal static void clear()
        {
            touches = new Touch[0];
            buttons.Clear();
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    /// <summary>
    /// Keeps its parameters; with no clips here, each state lasts stateLength seconds.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        public float stateLength = 1;
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object value) && (bool)value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { length = stateLength };
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// A blank placeholder is one unit square.
        /// </summary>
        public Bounds bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0));
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class AudioClip : Object
    {
        public float length = 1;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool playOnAwake = true;
        private static List<AudioSource> awakened = new List<AudioSource>();

        private void Awake()
        {
            if (playOnAwake && clip)
            {
                awakened.Add(this);
            }
        }

        /// <summary>
        /// Plays the play-on-awake clips in their first frame, once its Start calls have run, as
        /// the listener's volume set there applies to them.
        /// </summary>
        internal static void playAwakened()
        {
            awakened.Where(Host.live).ToList().ForEach(source => source.Play());
            awakened.Clear();
        }

        public void Play()
        {
            PlayOneShot(clip);
        }

        /// <summary>
        /// Writes the sound as a line, unless the listener is muted.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip && AudioListener.volume > 0)
            {
                Console.WriteLine("sound: " + clip.name + (pitch != 1 ? " at pitch " + pitch : ""));
            }
        }
    }
}
