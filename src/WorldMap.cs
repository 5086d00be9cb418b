/*
 * Holds the map Animator and the isPlay flag that ControllerMap checks to block paging during a
 * slide. stopAnimator freezes the animator and clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldMap : MonoBehaviour {
    public Animator ani;

    public bool isPlay;

    void Awake()
    {
    }

    void Start () {
    }

    public void stopAnimator() {
        ani.speed = 0;
        isPlay = false;
    }

    public void closeUI() {
        MainController.CloseUI("SelectMap");
    }

    void OnDestroy()
    {
    }
}
