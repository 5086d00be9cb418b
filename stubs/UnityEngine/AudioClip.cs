// Stand-in for UnityEngine.AudioClip: the sample data is kept, nothing is played.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] data = new float[0];

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;

        /// <summary>
        /// The stream flag is ignored; the samples are always held in memory.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool GetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }

        public bool SetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(buffer, 0, data, offsetSamples * channels, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }
    }
}
