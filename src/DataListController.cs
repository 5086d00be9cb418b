using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A view that lists dataList as copies of prefabCell, one a row, beside it.
/// </summary>
public class DataListController<T> : UIViewController<List<T>>
{
    public List<T> dataList;
    public RectTransform prefabCell;
    private readonly List<RectTransform> cells = new List<RectTransform>();

    /// <summary>
    /// Makes a cell for each row that has none yet (OnNewCell), updates each (OnUpdateCell), and
    /// hides the cells left over.
    /// </summary>
    public virtual void Reload()
    {
        int count = dataList == null ? 0 : dataList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i == cells.Count)
            {
                RectTransform cell = Object.Instantiate(prefabCell, prefabCell.parent);
                cells.Add(cell);
                OnNewCell(cell, i);
            }
            cells[i].gameObject.SetActive(true);
            OnUpdateCell(cells[i], i);
        }
        for (int i = count; i < cells.Count; i++)
        {
            cells[i].gameObject.SetActive(false);
        }
    }

    public virtual void ReloadToTop()
    {
        Reload();
    }

    public virtual void ReloadToTopWithAnimation()
    {
        ReloadToTop();
    }

    protected virtual void OnNewCell(RectTransform cell, int i)
    {
    }

    protected virtual void OnUpdateCell(RectTransform cell, int i)
    {
    }
}
