/// <summary>
/// Contract for item cells: click handling, border, grey and tip display, data refresh, sign flags
/// and a settable click delegate.
/// </summary>
public interface IItemCells
{
    void OnClick();
    void SetBorder(int width);
    void SetButtonEnabled(bool enabled);
    void SetGrey(bool grey, bool black = true);
    void SetTip(bool tip, bool isUseTweener);
    void UpdateData();

    bool isNeedEquipSign { get; set; }

    bool isNeedTeamSign { get; set; }

    ItemData Data { get; set; }

    ItemCell.OnClickItemCell delegateOnClick { get; set; }
}
