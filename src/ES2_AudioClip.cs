/*
 * Serializes a Unity AudioClip for the ES2 save system. Write emits a property count of 5, then
 * the clip's name, sample count, channel count, frequency and its sample data. Read consumes those
 * fields in the same order and rebuilds the clip only when it reaches the fifth entry, so both
 * methods must keep the same field order.
 */
using System.ComponentModel;
using UnityEngine;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ES2_AudioClip : ES2Type
{
    public ES2_AudioClip() : base(typeof(AudioClip))
    {
        key = 25;
    }

    public override void Write(object data, ES2Writer writer)
    {
        AudioClip obj = (AudioClip)data;
        // Property count, which Read uses as the bound of its loop.
        writer.writer.Write((byte)5);
        // One float per channel per sample frame, e.g. 44100 frames in stereo give 88200 floats.
        float[] samples = new float[obj.samples * obj.channels];
        obj.GetData(samples, 0);

        writer.writer.Write((obj.name));
        writer.writer.Write((obj.samples));
        writer.writer.Write((obj.channels));
        writer.writer.Write((obj.frequency));
        writer.Write(samples);
    }

    public override object Read(ES2Reader reader)
    {
        AudioClip result = null;
        var name = string.Empty;
        int samples = 0;
        int channels = 0;
        int frequency = 0;
        // With a count below 5 the result stays null. With a count above 5, the default case
        // returns once the clip has been built.
        int propertyCount = reader.reader.ReadByte();
        for (int i = 0; i < propertyCount; i++)
        {
            switch (i)
            {
                case 0:
                    name = reader.reader.ReadString();
                    break;
                case 1:
                    samples = reader.reader.ReadInt32();
                    break;
                case 2:
                    channels = reader.reader.ReadInt32();
                    break;
                case 3:
                    frequency = reader.reader.ReadInt32();
                    break;
                case 4:
                    result = AudioClip.Create(name, samples, channels, frequency, false);
                    result.SetData(reader.ReadArray<float>(new ES2_float()), 0);
                    break;
                default:
                    return result;
            }
        }
        return result;
    }
}
