using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The artifact view (SuperEquip): the soul panel of an artifact (the view's data, else the first
/// one held), its wish options (a wish made or taken is asked of the server), and the effect of a
/// soul level gained.
/// </summary>
public class SuperEquipController : UIViewController<User_artifact>
{
    public static SuperEquipController instance;

    /// <summary>
    /// A soul level was gained: the formation's power has been counted anew.
    /// </summary>
    public bool isUpdatePetFight;

    [SerializeField] private SuperEquipSoul superEquipSoul;
    [SerializeField] private GameObject pre_wishCell;
    [SerializeField] private Transform tran_wish;
    [SerializeField] private GameObject obj_soulUp;
    [SerializeField] private Text txt_soulUpSp;
    private List<SuperEquipWishCell> listWish = new List<SuperEquipWishCell>();

    protected override void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void UpdateUI()
    {
        User_artifact ua = data ?? (DataPort.artifact.queueNotSort.Count > 0 ? DataPort.artifact.queueNotSort[0] : null);
        superEquipSoul.SetData(ua, true);
        if (ua == null)
        {
            return;
        }
        List<Base_artifact_wish> wishes = Singleton.Instance.DBH.dbManager.dbManager.Query<Base_artifact_wish>(
            "SELECT * FROM `base_artifact_wish` WHERE `aid` = ? ORDER BY `sort`", ua.aid);
        for (int i = 0; i < wishes.Count; i++)
        {
            if (i == listWish.Count)
            {
                GameObject go = Instantiate(pre_wishCell, tran_wish);
                go.name = "Wish" + i;
                SuperEquipWishCell cell = go.GetComponent<SuperEquipWishCell>();
                cell.OnClickBtnAction = OnClickWish;
                cell.OnClickGain = OnClickGainWish;
                listWish.Add(cell);
            }
            listWish[i].gameObject.SetActive(true);
            listWish[i].Data = wishes[i];
        }
        for (int i = wishes.Count; i < listWish.Count; i++)
        {
            listWish[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Makes the wish of that option (Artifact.wish), then shows the rows anew.
    /// </summary>
    void OnClickWish(int id)
    {
        JsonData json = new JsonData();
        json["id"] = id;
        SocketController.api("Artifact.wish", json, delegate (JsonData res) { UpdateUI(); }, true);
    }

    /// <summary>
    /// Takes what the granted wish gives (Artifact.get_wish), then shows the rows anew.
    /// </summary>
    void OnClickGainWish(Base_artifact_wish wish)
    {
        JsonData json = new JsonData();
        json["id"] = wish.id;
        SocketController.api("Artifact.get_wish", json, delegate (JsonData res) { UpdateUI(); }, true);
    }

    /// <summary>
    /// A soul level gained.
    /// </summary>
    public void SuperEquipSoulUp()
    {
        txt_soulUpSp.text = string.Empty;
        obj_soulUp.SetActive(true);
    }

    /// <summary>
    /// A soul level gained that raises the multiplier to sp.
    /// </summary>
    public void SuperEquipSoulUpSp(string sp)
    {
        txt_soulUpSp.text = "X" + sp;
        obj_soulUp.SetActive(true);
    }
}
