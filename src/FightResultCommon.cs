using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The result panel of a fight that has no panel of its own kind.
/// </summary>
public class FightResultCommon : MonoBehaviour
{
    /// <summary>
    /// The bundles loaded with the fight for the panel: the icons of the awards, the heroes and the artifacts it shows.
    /// </summary>
    public static readonly List<string> resources = new List<string> { "icon/money", "icon/head", "icon/artifact" };

    [SerializeField] GameObject win;
    [SerializeField] GameObject lose;
    [SerializeField] Button[] buttons;

    /// <summary>
    /// Won or lost, and a button for each state, labelled by it, that carries it out.
    /// </summary>
    public void Show(bool isWin, List<ResultBtnState> states)
    {
        transform.SetParent(GameObject.FindWithTag("FightUI").transform, false);
        win.SetActive(isWin);
        lose.SetActive(!isWin);
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(i < states.Count);
            if (i < states.Count)
            {
                ResultBtnState state = states[i];
                buttons[i].GetComponentInChildren<Text>().text = FightResult.State2Str(state);
                buttons[i].onClick.AddListener(() => FightResult.OnResultBtn(state));
            }
        }
    }
}
