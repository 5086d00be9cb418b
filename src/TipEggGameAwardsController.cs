/*
 * Shows the awards from a comma-separated item string in a list sorted by quality, and plays the
 * first configured sound before the view appears.
 */
using UnityEngine;

using Common;


public class TipEggGameAwardsController : UIViewController<string>
{

    [SerializeField]
    private CellItemList listCells;

    [SerializeField]
    private RectTransform rectTrans;

    [SerializeField]
	private AudioClip[] sounds;

  
 
    protected override void OnBeforeShow()
    {
     SoundManager.I.PlayKeySound2D(sounds[0]);
        base.OnBeforeShow();
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        int num = Data.Split(new char[]
        {
            ','
        }).Length;
        listCells.isSortQuality = true;
        // With up to five items, the strip is left-pivoted and 110 units wide per item; for
        // example, 3 items give 330. An empty string still splits into one entry.
        if (num <= 5)
        {
            rectTrans.pivot = new Vector2(0f, 0.5f);
            rectTrans.SetWidth(110 * num);
            rectTrans.SetAnchorPositionX(0f);
            this.listCells.rectTransform().SetWidth(110 * num);
           
        }
        listCells.setData(Data, ',', true, true, true);
    }
}
