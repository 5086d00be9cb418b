/*
 * Shows one cost entry as a shared cell with "owned/needed" text, and records in isNumEnough
 * whether the player has enough. CommonCellData parses the data string, and its num is saved as
 * needNum. That num is then overwritten with the owned amount: the bag count for items or the card
 * count for pets. UpdateUITextNum compares the two and sets the text colour.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class MaterialExpend : UIDataController<string>
{
    public Text txtNum;
    CommonCell cCell;
    public bool isNumEnough;
    /// <summary>
    /// Required amount from the cost string; the cell's num holds the owned amount instead.
    /// </summary>
    int needNum;

    public override void UpdateUI()
    {
        base.UpdateUI();
        if (cCell == null)
        {
            // Created once and reused on later refreshes.
            cCell = CommonCell.Create(transform);
        }

        var originData = new CommonCellData(data, 0);
        needNum = originData.num;
        if (originData.originData.GetType() == typeof(Base_item))
        {
            var item = (Base_item)originData.originData;
            var uitem = DataPort.item.GetUserBag(item.id);
            if (uitem == null)
            {
                isNumEnough = false;
                txtNum.text = "<color=red>0</color>/" + needNum;
                // With nothing owned the owned count becomes 0, and UpdateUITextNum rewrites the
                // text after this.
                originData.num = 0;
            }
            else
            {
                originData.num = uitem.num;
            }
        }
        else if (originData.originData.GetType() == typeof(Base_pet))
        {
            if (originData.strType == Item_Type.pf)
            {
                // The handler is taken off before it is added, so a refreshed cell keeps it once.
                cCell.onPointerClick -= onClickPF;
                cCell.onPointerClick += onClickPF;
            }
            var item = (Base_pet)originData.originData;
            var uitem = DataPort.pet.GetUserPetPID(item.id);
            if (uitem == null)
            {
                isNumEnough = false;
                txtNum.text = "<color=red>0</color>/" + needNum;
                originData.num = 0;
            }
            else
            {
                // For a pet cost, the owned amount is that pet's card count.
                originData.num = uitem.card;
            }
        }
        cCell.Data = originData;
        UpdateUITextNum();
    }

    void onClickPF(CommonCell obj)
    {
        // Tip key is "pf_<pet id>:<owned count>", using the count held in the cell when it is
        // clicked.
        var tipStr = Item_Type.pf + "_" + (obj.Data.originData as Base_pet).id + ":" + obj.Data.num;
        DataPort.tip.ShowTipAll(tipStr);
    }

    /// <summary>
    /// For example, needing 5 and owning 3 gives red "3/5" and isNumEnough false, while owning 5
    /// gives "5/5" and true. A need of 0 is always enough.
    /// </summary>
    void UpdateUITextNum()
    {
        if (needNum > cCell.Data.num)
        {
            isNumEnough = false;
            txtNum.text = "<color=red>" + cCell.Data.num + "</color>/" + needNum;
        }
        else
        {
            isNumEnough = true;
            txtNum.text = cCell.Data.num + "/" + needNum;
        }
    }

    void OnDestroy()
    {
        if (cCell != null)
        {
            // The handler is only ever attached to pf cells, so it is detached only for them
            // before the cell is cleared.
            if (cCell.Data.strType == Item_Type.pf)
            {
                cCell.onPointerClick -= onClickPF;
            }
            cCell.Clear();
        }
    }
}
