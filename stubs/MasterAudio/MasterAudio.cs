// Stand-in for the Master Audio plug-in: nothing is heard; each sound asked for is recorded and
// written to stderr.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    /// <summary>The scene's audio manager: the component of the MasterAudio object.</summary>
    public class MasterAudio : MonoBehaviour
    {
        public enum AllMixerSpatialBlendType
        {
            ForceTo3D
        }

        static MasterAudio current;

        /// <summary>The names of the sounds played, in order.</summary>
        public static readonly List<string> Played = new List<string>();

        /// <summary>How the sounds are placed: all in 3D space, or as each sound says.</summary>
        public AllMixerSpatialBlendType mixerSpatialBlendType;

        /// <summary>The manager of the scene, or null when there is none.</summary>
        public static MasterAudio SafeInstance
        {
            get { return current; }
        }

        void Awake()
        {
            current = this;
        }

        public static void PlaySound(string sType)
        {
            Played.Add(sType);
            System.Console.Error.WriteLine("[MasterAudio] plays " + sType);
        }

        public static void PlaySound(string sType, float volumePercentage)
        {
            PlaySound(sType);
        }
    }
}
