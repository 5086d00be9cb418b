using UnityEngine;

namespace Common
{
    /// <summary>
    /// Plays the game's sounds.
    /// </summary>
    public class SoundManager : BaseISingleton<SoundManager>
    {
        AudioSource source;
        AudioSource music;

        /// <summary>
        /// Plays the background music of a playlist, over and over unless isLoop is false.
        /// </summary>
        public void StartPlaylist(string playlist, AudioClip clip, AudioClip nextClip = null, System.Action onEnd = null, bool isLoop = true, bool isFade = true)
        {
            if (music == null)
            {
                music = gameObject.AddComponent<AudioSource>();
            }
            music.clip = clip;
            music.loop = isLoop;
            music.Play();
        }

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
