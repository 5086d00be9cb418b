/*
 * Plays the rune rank-up animation. Each rune id fills a CommonCell under the runeObjs slot with
 * the same index; cells are created on first use and reused afterwards. The object is then
 * activated and "Rune_ani" is played, and PlayEnd hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HeroPetRuneAni : MonoBehaviour
{
    [SerializeField]
    private GameObject[] runeObjs = null;

    [SerializeField]
    private Animator animator;

    private List<CommonCell> listCommonCell = new List<CommonCell>();

    public void StartPlay(List<int> listRunes)
    {
        for (int i = 0, n = listRunes.Count; i < n; i++)
        {
            // A cell is appended only when the index reaches the list count, so the list grows to
            // the longest rune list seen, and runeObjs must be at least that long.
            if (i == listCommonCell.Count)
            {
                listCommonCell.Add(CommonCell.Create(runeObjs[i].transform));
            }
            listCommonCell[i].Data = new CommonCellData("f_" + listRunes[i] + ":0", 0);
        }
        gameObject.SetActive(true);
        animator.PlayInFixedTime("Rune_ani");
    }

    public void PlayEnd()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Disabling the component also deactivates its object.
    /// </summary>
    private void OnDisable()
    {
        gameObject.SetActive(false);
    }

    private void OnDestory()
    {
        for (int i = 0, n = listCommonCell.Count; i < n; i++)
        {
            listCommonCell[i].Clear();
            listCommonCell[i] = null;
        }
        listCommonCell = null;
    }
}
