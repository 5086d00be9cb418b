using System.Collections.Generic;

/// <summary>
/// The data handed to a view when it is opened, kept under the view's name.
/// </summary>
public static class UIViewPipeline
{
    static readonly Dictionary<string, object> pipeline = new Dictionary<string, object>();

    public static void Set(string name, object data)
    {
        pipeline[name] = data;
    }

    /// <summary>
    /// The view's data; with remove true it is taken out, so a second Get gives null.
    /// </summary>
    public static object Get(string name, bool remove = true)
    {
        object data;
        if (!pipeline.TryGetValue(name, out data))
        {
            return null;
        }
        if (remove)
        {
            pipeline.Remove(name);
        }
        return data;
    }
}
