using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy tip: the row's cell, name, text and price; Buy asks the server for it (Shop.buy), then
/// runs onSuccess and closes.
/// </summary>
public class TipBuy : UIViewController<TipBuyVo>
{
    [SerializeField] private Transform trans_cell;
    [SerializeField] private Text txt_name;
    [SerializeField] private Text txt_content;
    [SerializeField] private Text txt_price;
    private CommonCell cell;

    public override void UpdateUI()
    {
        if (cell == null)
        {
            cell = CommonCell.Create(trans_cell);
        }
        cell.Data = data.originData;
        txt_name.text = data.name;
        txt_content.text = data.content;
        txt_price.text = data.price.ToString();
    }

    public void OnClickBuy()
    {
        JsonData json = new JsonData();
        json["id"] = data.baseId;
        json["num"] = 1;
        TipBuyVo vo = data;
        SocketController.api("Shop.buy", json, delegate (JsonData res)
        {
            if (vo.onSuccess != null)
            {
                vo.onSuccess();
            }
            OnClickClose();
        }, true);
    }

    public void OnClickClose()
    {
        MainController.CloseUI(typeof(TipBuy).Name);
    }
}
