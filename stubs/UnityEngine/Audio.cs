// A plain stand-in for the Unity engine, not Unity: sound sources and the mixer; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}
