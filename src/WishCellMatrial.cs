using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A material a wish costs: its cell, and how many the player has against how many it takes.
/// </summary>
public class WishCellMatrial : UIDataController<WishCellMatrialVo>
{
    [SerializeField] private CommonCell cell;
    [SerializeField] private Text txt_num;

    public override void UpdateUI()
    {
        CommonCellData ccd = new CommonCellData(data.costData);
        ccd.hideNum = true;
        cell.Data = ccd;
        txt_num.text = DataPort.artifact.GetCostHave(ccd) + "/" + ccd.num;
    }
}
