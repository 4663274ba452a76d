// Stand-in for the Unity engine's sound and particles: AudioSource, AudioClip and ParticleEmitter.
// No device plays anything; a source's playing state is kept as a state, and an emitter's flag is
// kept as set.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }
}
