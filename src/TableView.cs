using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list whose rows the owner gives through delegates: how many, each one's height, and each one's
/// object; rows are reused on reload.
/// </summary>
public class TableView : MonoBehaviour
{
    public Func<TableView, int> delegateNumberOfCells;
    public Func<TableView, int, float> delegateSizeOfIndex;
    public Func<TableView, int, RectTransform> delegateTransformOfIndex;

    /// <summary>
    /// The rows go down, else across.
    /// </summary>
    public bool vertical = true;

    private readonly List<RectTransform> cells = new List<RectTransform>();
    private readonly Queue<RectTransform> reusable = new Queue<RectTransform>();

    /// <summary>
    /// A row kept from the last reload, or null.
    /// </summary>
    public RectTransform DequeueReusableCell(int index)
    {
        return reusable.Count > 0 ? reusable.Dequeue() : null;
    }

    /// <summary>
    /// Lays the rows out again from the top.
    /// </summary>
    public void ReloadData(int startIndex, bool isAnimation)
    {
        foreach (RectTransform cell in cells)
        {
            cell.gameObject.SetActive(false);
            reusable.Enqueue(cell);
        }
        cells.Clear();
        float y = 0f;
        int count = delegateNumberOfCells(this);
        for (int i = 0; i < count; i++)
        {
            RectTransform cell = delegateTransformOfIndex(this, i);
            cell.SetParent(transform, false);
            cell.gameObject.SetActive(true);
            cell.anchoredPosition = vertical ? new Vector2(0f, -y) : new Vector2(y, 0f);
            y += delegateSizeOfIndex(this, i);
            cells.Add(cell);
        }
        reusable.Clear();
    }
}
