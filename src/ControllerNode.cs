using System.Collections.Generic;

/// <summary>
/// The full-screen views open over the town, by name, as they tell it on opening and closing.
/// </summary>
public static class ControllerNode
{
    public static readonly List<string> openViews = new List<string>();

    public static void onOpenUI(string name)
    {
        if (!openViews.Contains(name))
        {
            openViews.Add(name);
        }
    }

    public static void onCloseUI(string name)
    {
        openViews.Remove(name);
    }
}
