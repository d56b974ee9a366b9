// Unity engine stand-in, not the engine: animation, audio and collider components as state only.
// There is no renderer, mixer or physics: nothing is posed, heard or moved.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, ClampForever = 8 }

    public enum PlayMode { StopAll = 4 }

    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    public class AnimationState
    {
        public int layer;
        public WrapMode wrapMode;
    }

    /// <summary>A state per clip it holds; CrossFade makes a held clip the one playing.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            if (states.ContainsKey(animation)) playing = animation;
        }

        public void Stop(string name)
        {
            if (playing == name) playing = null;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioSource : Behaviour
    {
        readonly List<AudioClip> playing = new List<AudioClip>();

        public bool isPlaying => playing.Count > 0;

        public void PlayOneShot(AudioClip clip, float volumeScale) => playing.Add(clip);

        /// <summary>Stops every clip this source plays.</summary>
        public void Stop() => playing.Clear();
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
}
