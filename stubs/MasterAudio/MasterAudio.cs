// Stand-in for the Master Audio plug-in: nothing is heard; each sound asked for is recorded.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        /// <summary>The names of the sounds played, in order.</summary>
        public static readonly List<string> Played = new List<string>();

        public static void PlaySound(string sType)
        {
            Played.Add(sType);
        }
    }
}
