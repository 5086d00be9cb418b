using UnityEngine;

namespace Common
{
    /// <summary>
    /// Plays the game's sounds.
    /// </summary>
    public class SoundManager : BaseISingleton<SoundManager>
    {
        AudioSource source;

        /// <summary>
        /// A sound heard the same everywhere, over whatever else plays.
        /// </summary>
        public void PlayKeySound2D(AudioClip clip)
        {
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            source.PlayOneShot(clip);
        }
    }
}
