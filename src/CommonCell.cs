using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The icon cell of an award or row: its picture and count, with pointer callbacks.
/// </summary>
public class CommonCell : UIDataController<CommonCellData>, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    [SerializeField]
    private Image imgIcon;
    [SerializeField]
    private Text txtNum;

    public Action<CommonCell> onPointerDown;
    public Action<CommonCell> onPointerUp;
    public Action<CommonCell> onPointerExit;
    public Action<CommonCell> onPointerClick;

    /// <summary>
    /// A new cell under the parent, showing the data (a CommonCellData, an award string or a row).
    /// </summary>
    public static CommonCell Create(Transform parent, object data = null)
    {
        // Loads the prefab from Resources on every call; the prefab must carry a CommonCell
        // component.
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("prefab/CommonCell"), parent);
        CommonCell cell = go.GetComponent<CommonCell>();
        if (data != null)
        {
            // Data that is not a CommonCellData is wrapped with 0 as the second argument; null
            // data leaves Data unset.
            cell.Data = data as CommonCellData ?? new CommonCellData(data, 0);
        }
        return cell;
    }

    public override void UpdateUI()
    {
        styleCell style = data.Style;
        // Data without a style shows no sprite.
        imgIcon.sprite = style == null ? null : LoadManager.GetBundleAsset<Sprite>(data.urlPicBundle, style.urlPic);
        // Nothing is shown when hideNum is set or num is 0.
        txtNum.text = data.hideNum || data.num == 0 ? string.Empty : Func.NumAddUint(data.num);
    }

    public void Clear()
    {
        // Destroys the whole cell object, not just what it shows.
        Destroy(gameObject);
    }

    /// <summary>
    /// Each pointer handler forwards only when its callback is set; an unset callback ignores the
    /// event.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            onPointerDown(this);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(this);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onPointerExit != null)
        {
            onPointerExit(this);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null)
        {
            onPointerClick(this);
        }
    }
}
