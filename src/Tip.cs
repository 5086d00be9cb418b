using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One rising award ("i_1001:5" shows its name and count); it tells onTweenComplete when it has
/// risen.
/// </summary>
public class Tip : MonoBehaviour
{
    [SerializeField]
    private Text txtInfo;

    public Action<Tip> onTweenComplete;

    public void setData(string award)
    {
        CommonCellData data = new CommonCellData(award, 0);
        txtInfo.text = data.name + " x" + data.num;
    }

    /// <summary>
    /// Rises by the distance over a second.
    /// </summary>
    public void moveup(float distance)
    {
        transform.DOLocalMove(transform.localPosition + new Vector3(0, distance, 0), 1f).OnComplete(() =>
        {
            if (onTweenComplete != null)
            {
                onTweenComplete(this);
            }
        });
    }
}
