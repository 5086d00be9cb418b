// Stand-in for UnityEngine.AudioSource: nothing is heard; a played clip is logged.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Debug.Log("music " + (clip ? clip.name : "none"));
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound " + (clip ? clip.name : "none"));
        }
    }
}
