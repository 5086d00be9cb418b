using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonds tab of the hero detail: each bond (base_fetter) the hero is in, its heroes and rates.
/// </summary>
public class HeroPetFetterController : MonoBehaviour
{
    [SerializeField]
    private Text[] txtFetters = null;

    public void SetData(User_pet up, bool isShow)
    {
        gameObject.SetActive(isShow);
        if (!isShow)
        {
            return;
        }
        // Reads the whole base_fetter table on every call, and keeps the bonds whose
        // comma-separated pids list holds this hero's pid as an exact entry.
        List<Base_fetter> fetters = Singleton.Instance.DBH.SelectDB<Base_fetter>("base_fetter", string.Empty, string.Empty).FindAll(d => System.Array.IndexOf(d.pids.ToArray(','), up.pid.ToString()) != -1);
        for (int i = 0; i < txtFetters.Length; i++)
        {
            // Slots beyond the bond count are hidden; bonds beyond the slot count are not shown.
            txtFetters[i].gameObject.SetActive(i < fetters.Count);
            if (i < fetters.Count)
            {
                List<string> names = Singleton.Instance.DBH.GetBaseDataList<Base_pet>(fetters[i].pids).ConvertAll(d => d.name);
                Property rates = new Property();
                rates.InitValueFromJson(fetters[i].property);
                txtFetters[i].text = string.Join("+", names) + " " + rates.ToStringArray(":", false).ToString(",");
            }
        }
    }
}
