using System.Collections.Generic;

/// <summary>
/// The drags going on, by the tag of what they drag: whether one is in progress, and its copy.
/// </summary>
public static class FollowObjVo
{
    static readonly Dictionary<string, bool> processing = new Dictionary<string, bool>();
    static readonly Dictionary<string, FollowObjRes> resources = new Dictionary<string, FollowObjRes>();

    public static void SetProcessing(string tag, bool value)
    {
        processing[tag] = value;
    }

    public static bool IsProcessing(string tag)
    {
        bool value;
        return processing.TryGetValue(tag, out value) && value;
    }

    /// <summary>
    /// A drag has made its copy: it is the one dragged for its tag.
    /// </summary>
    public static void NewResource(FollowObjDrag drag, FollowObjRes res)
    {
        resources[res.tag] = res;
    }
}
