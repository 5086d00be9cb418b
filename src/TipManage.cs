/*
 * Shows floating award notices. SetData splits a comma string and creates one Tip per entry, up to
 * num of them, stacked 61 units apart starting at y 220. Each Tip is destroyed by
 * onTipTweenComplete when its tween ends. CallAfterEntstate reads that string from UIViewPipeline
 * under TipUp's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipManage : MonoBehaviour
{
    [SerializeField]
    private Tip pref;
    [SerializeField]
    private GameObject cellParent;

    private int i;
    private RectTransform rt;
    private string _awards;
    private List<Tip> listObj;

    public static TipManage Instance;

    private int num = 10;//滚动条上限个数

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }

    public void CallAfterEntstate()
    {
        string value = (string)UIViewPipeline.Get(typeof(TipUp).Name);
        SetData(value);
    }

    /// <summary>
    /// Callback for each Tip's tween end. It removes the Tip's object once the animation is done.
    /// </summary>
    void onTipTweenComplete(Tip instance)
    {
        if (instance.gameObject)
        {
            Destroy(instance.gameObject);
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    //展示滚动
    public void SetData(string value)
    {

        // Moves this view to the last sibling so it draws above the other children of its parent.
        this.gameObject.GetComponent<Transform>().SetSiblingIndex(gameObject.transform.parent.childCount - 1);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("GetPrizeTip");

        // Empty entries are dropped. For example, "a,,b," gives two notices.
        string[] arr = value.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

        _awards = string.Empty;
        List<string> list = new List<string>();

        for (int i = 0; i < arr.Length; i++)
        {
            // Entries past num (10) are skipped. For 12 entries, only indexes 0 to 9 are created,
            // at y 220 up to 220 + 9·61 = 769.
            if (i < num)
            {

                Tip obj = (Tip)Instantiate(pref, new Vector3(0, (220 + i * 61), 0), Quaternion.identity);
                obj.onTweenComplete = onTipTweenComplete;
                obj.transform.SetParent(this.transform, false);
                obj.setData(arr[i]);
                obj.moveup(i * 61);

            }
        }
        Debug.Log(arr);
    }

}
