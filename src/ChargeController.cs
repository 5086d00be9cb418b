using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The charge view: a cell for each offer of the shop table (base_shop), whose tap buys it through
/// the platform SDK.
/// </summary>
public class ChargeController : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabCell;

    void Start()
    {
        prefabCell.SetActive(false);
        List<Base_shop> offers = Singleton.Instance.DBH.SelectDB<Base_shop>("base_shop", string.Empty, "id");
        foreach (Base_shop offer in offers)
        {
            GameObject cell = Instantiate(prefabCell, prefabCell.transform.parent);
            cell.name = "Offer" + offer.id;
            cell.transform.Find("Award").GetComponent<Text>().text = offer.award;
            cell.transform.Find("Price").GetComponent<Text>().text = offer.price.ToString("0.00");
            cell.GetComponent<Button>().onClick.AddListener(() => OnClickBuy(offer));
            cell.SetActive(true);
        }
    }

    void OnClickBuy(Base_shop offer)
    {
        VelvaRaSDK.Instance.pay(offer.id, offer.id.ToString(), offer.price.ToString("0.00"), offer.award, offer.award, null, null);
    }
}
