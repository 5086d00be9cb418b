using UnityEngine;

/// <summary>
/// Shows one award of a lucky draw.
/// </summary>
public class LuckyGameTipCell : UIDataController<LuckyGameTipCellVo>
{
    [SerializeField]
    private CommonCell cell;

    public override void UpdateUI()
    {
        cell.Data = new CommonCellData(data.award, 0);
    }
}
