/*
 * Spawns dropped coins and items from a shared object pool and preloads the fight's pooled UI
 * objects. ProLoading must run first: it loads the drop prefab and money sprites, fills the pool,
 * and prebuilds hurt numbers and blood bars. DorpGoodsInIt parses a drop string with ItemAnalysis,
 * and DorpChest takes parsed items plus a share level; both pass a count and per-piece value to
 * InstantiateGoods. InstantiateGoods reuses inactive pool entries and clones the prefab when none
 * is free. DeletGoods empties the pool and drops the prefab, so ProLoading is needed again after
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

public class DorpGoods : MonoBehaviour
{
    static GameObject good;
    static Sprite goodSprite;
    static Sprite sparSprite;
    static Sprite badgeSprite;

    /// <summary>
    /// Shared pool of every drop controller ever made; inactive entries are free for reuse.
    /// </summary>
    public static List<GoodsController> totGoodsControList = new List<GoodsController>();

    /// <summary>
    /// 掉落物品初始化
    /// </summary>
    /// 
    public static void DorpGoodsInIt(string _str, Vector3 _position)
    {
        GameObject good0 = good;

        var listType = ItemAnalysis(_str);
        for (int i = 0; i < listType.Count; i++)
        {
            var itemType = listType[i];
            string urls = "icon/";
            int num = itemType.num;
            int Id = itemType.id;
            int controlNum = 0;
            Sprite item = null;

            switch (itemType.name)
            {
                case "i":
                    // Items ("i") and equipment ("e") pass controlNum 1 to OpenCoin; money passes
                    // 0.
                    controlNum = 1;
                    break;
                case "e":      
                    controlNum = 1;
                    break;
                case "gold":
                case "spar":
                    if (itemType.name == "spar")
                    {
                        Id = 2;
                    }
                    else {
                        Id = 1;
                    }
                    // The integer Range excludes its maximum, so num 5 and cost 10 give 5 to 9
                    // pieces; equal bounds give exactly num.
                    num = UnityEngine.Random.Range(itemType.num, itemType.cost);
                    break;
            }

            urls = itemType.url;
            // The last argument is the per-piece share of itemType.id; id 100 with 5 pieces gives
            // 20 each.
            InstantiateGoods(item, good0, itemType.name, urls, num, Id, controlNum, (float)itemType.id / num, _position);
        }
    }

    /// <summary>
    /// 掉落物品初始化
    /// </summary>
    /// 
    public static void DorpChest(List<ItemType> ItemArray, Vector3 _position, int once)
    {
        GameObject good0 = good;

        for (int i = 0; i < ItemArray.Count; i++)
        {
            var itemType = ItemArray[i];
            string urls = "icon/";
            int num = itemType.num;
            int Id = itemType.id;
            int controlNum = 0;
            float JinHuaNum = 0;
            Sprite item = null;

            switch (itemType.name)
            {
                case "i":
                    controlNum = 1;
                    break;
                case "e":
                    controlNum = 1;
                    break;
                case "gold":
                case "spar":
                    if (itemType.name == "spar")
                    {
                        Id = 2;
                    }
                    else
                    {
                        Id = 1;
                    }
                    num = UnityEngine.Random.Range(itemType.num, itemType.cost);
                    break;
            }
            // The share level scales count and value alike, and the count is truncated; once 1
            // with 10 pieces and id 100 gives 3 pieces of 10. Other once values leave the count
            // unchanged and the value 0.
            switch (once)
            {
                case 0:
                    JinHuaNum = itemType.id * 0.2f;
                    num = (int)(num * 0.2f);
                    break;
                case 1:
                    JinHuaNum = itemType.id * 0.3f;
                    num = (int)(num * 0.3f);
                    break;
                case 2:
                    JinHuaNum = itemType.id * 0.5f;
                    num = (int)(num * 0.5f);
                    break;
            }
            urls = itemType.url;
            InstantiateGoods(item, good0, itemType.name, urls, num, Id, controlNum, JinHuaNum / num, _position);
        }
    }

    /// <summary>
    /// 掉落物品的参数解析类
    /// </summary>
    /// <param name="_str"></param>
    /// <returns></returns>
    public static List<ItemType> ItemAnalysis(string _str)
    {
        List<ItemType> ItemArray = new List<ItemType>();
        ItemType itemTypes;
        itemTypes = new ItemType();

        string[] entries = _str.ToArray(',');

        for (int i = 0; i < entries.Length; i++)
        {
            string[] parts = entries[i].ToArray(':');


            // A "gold", "spar" or "badge" substring anywhere in the entry selects the money
            // layout: name, then id, num and cost from the '_' pieces of parts[1].
            if (entries[i].Contains("gold") || entries[i].Contains("spar") || entries[i].Contains("badge"))
            {
                itemTypes.name = parts[0];
                itemTypes.url = "icon/money";
                itemTypes.id = int.Parse(parts[1].ToArray('_')[0]);
                itemTypes.num = int.Parse(parts[1].ToArray('_')[1]);
                itemTypes.cost = int.Parse(parts[1].ToArray('_')[2]);
            }
            else
            {
                // Other entries read type and id from the '_' pieces of parts[0] and the count
                // from parts[1], with cost 0. The icon bundle path comes from CommonCellData.
                CommonCellData data = new CommonCellData(entries[i]);
                itemTypes.url = data.urlPicBundle;
                itemTypes.name = parts[0].ToArray('_')[0];
                itemTypes.id = int.Parse(parts[0].ToArray('_')[1]);
                itemTypes.num = int.Parse(parts[1]);
                itemTypes.cost = 0;
            }
            ItemArray.Add(itemTypes);
        }
        return ItemArray;
    }

    /// <summary>
    /// 得到掉落物品的资源名字
    /// </summary>
    /// <param name="type"></param>
    /// <param name="Id"></param>
    /// <returns></returns>
    /// 
    public static Sprite GoodsAsset(string type, int Id, string rul)
    {
        string str;
        if (type == "e")
        {
            // Equipment reads urlPic from Base_equip; every other type is cast to Base_item.
            // Either name is lowercased before loading from the rul bundle.
            Base_equip equip = (Base_equip)CommonCellData.Award2BaseData(type, Id);
            str = equip.urlPic.ToLower();
        }
        else
        {
            Base_item items = (Base_item)CommonCellData.Award2BaseData(type, Id);
            str = items.urlPic.ToLower();
        }
        Sprite item = LoadManager.GetBundleAsset<Sprite>(rul, str);
        return item;
    }

    public static void InstantiateGoods(Sprite Item, GameObject Rul, string _name, string rul, int num, int Id, int Pos, float coinPro, Vector3 _position)
    {
        // Makes num pieces; i is passed to OpenCoin as the piece index, and num 0 spawns nothing.
        for (int i = 0; i < num; i++)
        {
            GoodsController dorpControl = GetGoodsController();
            _position = new Vector3(_position.x, _position.y, _position.z);
            if (dorpControl == null)
            {
                // New clones come from the static good prefab, so ProLoading must have loaded it;
                // each clone joins the pool.
                GameObject obj = (GameObject)(Object.Instantiate(good, _position, Quaternion.identity));

                dorpControl = obj.GetComponent<GoodsController>();
                totGoodsControList.Add(dorpControl);
            }
            else
            {
                dorpControl.gameObject.transform.position = _position;
            }

            // Gold, spar and badge set their sprite. Other types keep the sprite the object already
            // has.
            switch (_name)
            {
                case "gold":
                    dorpControl.SetSpriteRenderer(goodSprite);
                    break;
                case "spar":
                    dorpControl.SetSpriteRenderer(sparSprite);
                    break;
                case "badge":
                    dorpControl.SetSpriteRenderer(badgeSprite);
                    break;
            }
            
            dorpControl.OpenCoin(Pos, coinPro, i);
        }
    }

    public static GoodsController GetGoodsController()
    {
        for (int i = 0; i < totGoodsControList.Count; i++)
        {
            // Returns the first inactive controller after SetEnabled, or null when every pooled
            // one is active.
            if (!totGoodsControList[i].gameObject.activeSelf)
            {
                totGoodsControList[i].SetEnabled();
                return totGoodsControList[i];
            }
        }
        return null;
    }

    public static void DeletGoods()
    {
        for (int i = 0; i < totGoodsControList.Count; i++)
        {
            // The implicit check skips entries whose Unity object is already destroyed.
            if (totGoodsControList[i])
            {
                totGoodsControList[i].delet();
            }
        }

        totGoodsControList.Clear();

        good = null;
    }

    public static void ProLoading()
    {
        int goodsNum = 25;
        int numberHit = 12;
        int numberHp = 12;

        string path = "icon/money";

        // Goblin fights prebuild more: 120 drops, 25 hurt numbers and 20 enemy blood bars instead
        // of 25, 12 and 12.
        if (GameInfo.isGoblin)
        {
            numberHit = 25;
            goodsNum = 120;
            numberHp = 20;
        }

        good = LoadManager.GetBundleAsset<GameObject>("fight/role", "goodscontroller");
        goodSprite = LoadManager.GetBundleAsset<Sprite>(path, "gold");
        badgeSprite = LoadManager.GetBundleAsset<Sprite>(path, "badge");
        sparSprite = LoadManager.GetBundleAsset<Sprite>(path, "spar");

        // Called on the prefab before cloning, so each pooled clone copies whatever sprite setup
        // this applies.
        good.GetComponent<GoodsController>().SetSpriteRenderer(goodSprite);

        for (int i = 0; i < goodsNum; i++)
        {
            GameObject obj = (GameObject)(Object.Instantiate(good));
            if (LayerM.LayerManager.valid)
            {
                LayerM.LayerManager.I.SetLayer(obj, LayerM.LayerData.UI, "gold");
            }
            var con = obj.GetComponent<GoodsController>();
            // Cache is applied to each pooled clone before it joins totGoodsControList.
            con.Cache();
            totGoodsControList.Add(con);
        }

        for (int i = 0; i < numberHit; i++)
        {
            GameInfo.GetHurtNumber(false);
        }

        GameObject good0 = LoadManager.GetBundleAsset<GameObject>("fight/ui", "enenyblood");
        GameObject good1 = LoadManager.GetBundleAsset<GameObject>("fight/ui", "roleblood");

        for (int i = 0; i < numberHp; i++)
        {
            GameObject obj = (GameObject)(Object.Instantiate(good0));
            if (LayerM.LayerManager.valid)
            {
                LayerM.LayerManager.I.SetLayer(obj, LayerM.LayerData.UI);
            }
            var con = obj.GetComponent<BloodTrack>();
            con.SetParent();
            con.enabled = false;
            // Blood bars start disabled and scaled to zero until a role claims them.
            obj.transform.localScale = new Vector3(0, 0, 0);
            GameInfo._listBloodTrack.Add(con);
        }

        int count = GameInfo.listRole.Count;

        if (GameInfo.fightSType.isPve)
        {
            FightStartPve pve = GameInfo.fightSType.fightStartType as FightStartPve;
            if (pve.curFight.listChange != null && pve.curFight.listChange.Count > 0)
            {
                // PvE fights whose current fight has a non-empty listChange get one extra role
                // blood bar beyond listRole.Count.
                count++;
            }
        }

        for (int i = 0; i < count; i++)
        {
            GameObject obj = (GameObject)(Object.Instantiate(good1));
            if (LayerM.LayerManager.valid)
            {
                LayerM.LayerManager.I.SetLayer(obj, LayerM.LayerData.UI);
            }
            var con = obj.GetComponent<BloodTrack>();
            con.SetParent();
            con.enabled = false;
            obj.transform.localScale = new Vector3(0, 0, 0);
            GameInfo._listBloodTrackRole.Add(con);
        }
    }

    void OnDestroy()
    {
        // Only the prefab and gold sprite are cleared here; DeletGoods also clears the prefab and
        // the pool.
        good = null;
        goodSprite = null;
    }
}
