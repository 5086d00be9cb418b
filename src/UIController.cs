using UnityEngine;

/// <summary>
/// The scene's UI roots: views open on canvasMain, tips on canvasFront.
/// </summary>
public class UIController : MonoBehaviour
{
    public static UIController instance;

    public GameObject canvasFront;
    public Canvas canvasMain;
    public Camera cameraUI;

    void Awake()
    {
        instance = this;
    }
}
