using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's grow: the next grow's material (base_grow, "key:count" pairs) as cost cells (items
/// "i_", the hero's own cards for "card") and its gold; the grow is asked for only when each is
/// there, and its result shows the grown hero.
/// </summary>
public class HeroPetFosterController : UIViewController<User_pet>
{
    [SerializeField]
    private MaterialExpend[] materials;
    [SerializeField]
    private Text txtGold;
    [SerializeField]
    private GameObject btnGrow;

    private int gold;

    public override void UpdateUI()
    {
        Base_grow next = DataPort.pet.ListBaseGrow.Find(d => d.grow == data.grow + 1);
        // The last grow has no next one to ask for.
        btnGrow.SetActive(next != null);
        string[] costs = next == null ? new string[0] : next.material.ToArray(',', true, true);
        int cell = 0;
        gold = 0;
        foreach (string cost in costs)
        {
            string[] pair = cost.ToArray(':', true, true);
            if (pair[0] == Item_Type_ID.Gold.GetID())
            {
                gold = int.Parse(pair[1]);
                continue;
            }
            materials[cell].gameObject.SetActive(true);
            materials[cell].Data = pair[0] == Item_Type_ID.Pet_Coin.GetID() ? Item_Type.pf + "_" + data.pid + ":" + pair[1] : cost;
            cell++;
        }
        for (; cell < materials.Length; cell++)
        {
            materials[cell].gameObject.SetActive(false);
        }
        txtGold.text = gold.ToString();
    }

    public void OnClickGrow()
    {
        bool isEnough = DataPort.user.data.gold >= gold;
        foreach (MaterialExpend material in materials)
        {
            if (material.gameObject.activeSelf && !material.isNumEnough)
            {
                isEnough = false;
            }
        }
        if (!isEnough)
        {
            DataPort.tip.ViewSys(Language.Get(10033), false);
            return;
        }
        JsonData j = new JsonData();
        j["id"] = data.id;
        SocketController.api("Pet.UpPetGrow", j, OnGrow);
    }

    private void OnGrow(JsonData obj)
    {
        Data = DataPort.pet.GetUserPetPID(data.pid);
        UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "HeroUpFosterSucceed", ViewState.Show, data);
    }
}
