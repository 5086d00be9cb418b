/*
 * Drives a paged map chooser. The left and right buttons, or a horizontal drag, step curMapIndex
 * between 1 and mapMaxPage. Each step cross-fades the Animator to the matching "map_N" state and
 * updates the title, the head icon and both buttons. Paging is blocked while worldMap.isPlay is
 * true: each step sets that flag, and WorldMap.stopAnimator clears it, so a new step waits for the
 * running slide to finish. changeScene loads "scene_N" for the chosen page, and the static
 * curSence marks the page of the scene the player is in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ControllerMap : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    public Animator ani;
    public Button leftBtn;
    public Button rigthBtn;
    public LanguageLabel titleName;//ターゲットネーム
    public Image headImg;
    public Sprite[] headImgS;
    /// <summary>
    /// Holds localized titles, one per page. It is indexed by curMapIndex - 1, so its three entries
    /// cover pages 1 to 3.
    /// </summary>
    private string[] cityName;

    public int curMapIndex = 1;


    /// <summary>
    /// Upper page bound. Start lowers it to 2 when the last chapter from getLastCopy(1) is below 4.
    /// </summary>
    private int mapMaxPage = 3;
    /// <summary>
    /// Static, so it keeps its value across scene loads; ControllerScene and FirstInSceneRole write
    /// it.
    /// </summary>
    public static int curSence = 1;

    public WorldMap worldMap;

    private Vector3 beginPos, endPos;

    private string type = "map_";

    private float dragX;

    /// <summary>
    /// Minimum horizontal pointer travel, in screen pixels, before a drag counts as a page swipe.
    /// </summary>
    private float dragXValueOnDrag = 20f;
    void Awake()
    {
        // Hides the CopySelectMap effect while this UI exists; OnDestroy turns it back on.
        if (CopySelectMap.single) {
            CopySelectMap.single.onUISetEffShow(false);
        }
        cityName = new string[]{ Language.Get(154),Language.Get(155),Language.Get(156)};
    }     
	// Use this for initialization
	void Start () {
        User_copy lastCopyChapter = DataPort.copy.getLastCopy(1);
        // With chapter 3, for example, mapMaxPage becomes 2, so page 3 can't be reached by button
        // or drag.
        if (lastCopyChapter.chapter < 4) {
            mapMaxPage = 2;
        }
        curMapIndex = curSence;
        setTitle();
        // A zero-length transition jumps straight to the current page's state, so opening the map
        // shows no slide.
        ani.CrossFade(type + curSence, 0, 0);
        if (curMapIndex <= 1)
        {
            leftBtn.interactable = false;
            Func.SetGrey(leftBtn.gameObject, true);
        }
        if (curMapIndex >= mapMaxPage)
        {
            rigthBtn.interactable = false;
            Func.SetGrey(rigthBtn.gameObject, true);
        }
        // Career is 1-based, so career 1 picks headImgS[0].
        headImg.sprite = headImgS[DataPort.user.Role.BasePet.career - 1];
	}

    private void setTitle() {
        titleName.text = cityName[curMapIndex-1];

        // The head icon is shown only on the page of the scene the player is currently in.
        if (curMapIndex == curSence) {
            headImg.gameObject.SetActive(true);
        } else {
            headImg.gameObject.SetActive(false);
        }
    }

    public void btnLeft()
    {
        // Input is ignored while a slide is playing; isPlay stays set until WorldMap.stopAnimator
        // clears it.
        if (worldMap.isPlay)
            return;
        if (curMapIndex <= 1)
            return;
        rigthBtn.interactable = true;
        Func.SetGrey(rigthBtn.gameObject, false);
        curMapIndex--;
        // Speed is set back to 1 because an animator left at speed 0 would not play the
        // cross-fade.
        ani.speed = 1;
        ani.CrossFade(type + curMapIndex, 0, 0);
        worldMap.isPlay = true;
        setTitle();
        // Page 1 is the lower bound, so the left button is disabled and greyed there.
        if (curMapIndex == 1)
        {
            leftBtn.interactable = false;
            Func.SetGrey(leftBtn.gameObject, true);
        }
    }
    public void btnRight()
    {

        if (worldMap.isPlay)
            return;
        if (curMapIndex >= mapMaxPage)
            return;
        leftBtn.interactable = true;
        Func.SetGrey(leftBtn.gameObject, false);
        curMapIndex++;
        ani.speed = 1;
        ani.CrossFade(type + curMapIndex, 0, 0);
        worldMap.isPlay = true;
        setTitle();
        if (curMapIndex == mapMaxPage)
        {
            rigthBtn.interactable = false;
            Func.SetGrey(rigthBtn.gameObject, true);
        }
    }

    public void changeScene()
    {
        // Picking the page the player is already on does nothing. Otherwise "scene_N" and "Main"
        // are passed to UISceneLoader as load configs.
        if(curMapIndex == curSence) {
            return;
        }
        UISceneLoader.Create(new UISceneLoadConfig("scene_" + curMapIndex), new UISceneLoadConfig("Main"), true, "");
            
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Positions come from Input.mousePosition in screen pixels, not from eventData.
        beginPos = Input.mousePosition;

    }
    public void OnDrag(PointerEventData eventData)
    {
       endPos = Input.mousePosition;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        endPos = Input.mousePosition;

        // dragX is positive when the pointer moved left. Begin 500 and end 300 give 200, which
        // passes the 20-pixel threshold and calls btnRight; a negative value calls btnLeft.
        dragX = beginPos.x - endPos.x;
        Debug.Log("OnDrag Input.mousePosition:" + dragXValueOnDrag + ",Mathf.Abs(dragX" + Mathf.Abs(dragX));
        if (Mathf.Abs(dragX) < dragXValueOnDrag)
        {

            return;
        }
        //横スライド
        if (dragX > 0)
        {
            btnRight();
        }
        else
        {
            btnLeft();
        }
    }

    public void closeUI()
    {
        MainController.CloseUI("SelectMap");
    }

    /// <summary>
    /// Restores the CopySelectMap effect that Awake hid.
    /// </summary>
    void OnDestroy()
    {
        if (CopySelectMap.single)
        {
            CopySelectMap.single.onUISetEffShow(true);
        }
    }
}
