// Stand-in for the Easy Save 2 plug-in: the type base class and the binary writer and reader that
// the game's ES2 types call, writing and reading real bytes.
using System;
using System.IO;

public abstract class ES2Type
{
    public Type type;
    public byte key;

    protected ES2Type(Type type)
    {
        this.type = type;
    }

    public abstract void Write(object data, ES2Writer writer);

    public abstract object Read(ES2Reader reader);
}

public sealed class ES2_float : ES2Type
{
    public ES2_float() : base(typeof(float))
    {
        key = 6;
    }

    public override void Write(object data, ES2Writer writer)
    {
        writer.writer.Write((float)data);
    }

    public override object Read(ES2Reader reader)
    {
        return reader.reader.ReadSingle();
    }
}

public sealed class ES2Writer
{
    public readonly BinaryWriter writer;

    public ES2Writer(Stream stream)
    {
        writer = new BinaryWriter(stream);
    }

    /// <summary>An array: its length, then each element.</summary>
    public void Write(float[] param)
    {
        writer.Write(param.Length);
        var type = new ES2_float();
        foreach (var f in param)
            type.Write(f, this);
    }
}

public sealed class ES2Reader
{
    public readonly BinaryReader reader;

    public ES2Reader(Stream stream)
    {
        reader = new BinaryReader(stream);
    }

    public T[] ReadArray<T>(ES2Type type)
    {
        var result = new T[reader.ReadInt32()];
        for (int i = 0; i < result.Length; i++)
            result[i] = (T)type.Read(this);
        return result;
    }
}
