using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of award cells: one copy of itemRes a award, each holding a CommonCell.
/// </summary>
public class CellItemList : MonoBehaviour
{
    [SerializeField]
    private GameObject itemRes;

    public Action<GameObject, CommonCell, int> newObjCB;
    public bool isSortQuality;

    private readonly List<GameObject> items = new List<GameObject>();

    /// <summary>
    /// Shows the awards ("i_1001:5,gold:100"); isClear first removes the cells shown before.
    /// </summary>
    public void setData(string awards, char separator = ',', bool removeEmpty = true, bool trim = true, bool isClear = true)
    {
        // With isClear false, the new cells are added after those already shown.
        if (isClear)
        {
            foreach (GameObject item in items)
            {
                Destroy(item);
            }
            items.Clear();
        }
        List<CommonCellData> list = new List<CommonCellData>();
        foreach (string award in awards.ToArray(separator, removeEmpty, trim))
        {
            list.Add(new CommonCellData(award, 0));
        }
        if (isSortQuality)
        {
            // Higher quality comes first, and data without a style counts as 0. List.Sort is not
            // stable, so equal qualities may change order.
            list.Sort((a, b) => Quality(b).CompareTo(Quality(a)));
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = Instantiate(itemRes, transform);
            // The copy is activated whatever the template's own active state is.
            item.SetActive(true);
            items.Add(item);
            CommonCell cell = CommonCell.Create(item.transform, list[i]);
            if (newObjCB != null)
            {
                // i is the cell's position after sorting, not its place in the award string.
                newObjCB(item, cell, i);
            }
        }
    }

    static int Quality(CommonCellData data)
    {
        styleCell style = data.Style;
        return style == null ? 0 : style.quality;
    }
}
