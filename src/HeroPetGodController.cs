using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The deity tab of the hero detail: the gem slots of each of his gods (godGem: a comma list a god,
/// each slot a gem id, "0" empty, "-1" shut), the gems by name.
/// </summary>
public class HeroPetGodController : MonoBehaviour
{
    [SerializeField]
    private Text[] txtGods = null;

    public void SetData(User_pet up, bool isShow)
    {
        gameObject.SetActive(isShow);
        if (!isShow)
        {
            return;
        }
        for (int i = 0; i < txtGods.Length; i++)
        {
            bool has = up.godGem != null && i < up.godGem.Length;
            txtGods[i].gameObject.SetActive(has);
            if (has)
            {
                List<string> slots = new List<string>(up.godGem[i].ToArray(',', true, true)).ConvertAll(gem =>
                {
                    Base_gem bg = gem == "0" || gem == "-1" ? null : Singleton.Instance.DBH.GetBaseData<Base_gem>(int.Parse(gem));
                    return gem == "-1" ? "x" : bg == null ? "+" : bg.name;
                });
                txtGods[i].text = string.Join(" ", slots);
            }
        }
    }
}
