// Stand-in for UnityEngine.AudioSource: nothing is heard; a played clip is logged.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound " + (clip ? clip.name : "none"));
        }
    }
}
