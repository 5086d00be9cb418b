/// <summary>
/// A scene to load.
/// </summary>
public class UISceneLoadConfig
{
    public string name;

    public UISceneLoadConfig(string name, bool isAsync = false, float progress = 0f)
    {
        this.name = name;
    }
}
