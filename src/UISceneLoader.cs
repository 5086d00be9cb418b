using UnityEngine.SceneManagement;

/// <summary>
/// Goes to a scene, with its UI scene beside it.
/// </summary>
public static class UISceneLoader
{
    public static void Create(UISceneLoadConfig scene, UISceneLoadConfig ui, bool isShowLoading, string tag, bool isClear = false)
    {
        SceneManager.LoadScene(scene.name);
        SceneManager.LoadScene(ui.name, LoadSceneMode.Additive);
    }
}
