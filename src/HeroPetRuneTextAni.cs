/*
 * Shows the stat text of each rune during the rank-up animation. For every rune id it parses the
 * base rune's property JSON and writes its entries, joined with "+", into the Text with the same
 * index. It then activates the object and plays "AttributeRune_ani"; PlayEnd hides it again.
 * runeText needs at least as many entries as ids.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HeroPetRuneTextAni : MonoBehaviour
{
    [SerializeField]
    private Text[] runeText;

    [SerializeField]
    private Animator animator;

    public void StartPlay(List<int> listRunes)
    {
        for (int i = 0, n = listRunes.Count; i < n; i++)
        {
            Base_rune baseRune = DataPort.rune.SelectFirstBase(listRunes[i]);
            Property pty = new Property();
            pty.InitValueFromJson(baseRune.property);
            runeText[i].text = pty.ToStringArray("+",false).ToString("+");
        }

        gameObject.SetActive(true);
        animator.PlayInFixedTime("AttributeRune_ani");
    }

    public void PlayEnd()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        gameObject.SetActive(false);
    }

    private void OnDestory()
    {

    }
}
