/*
 * Helpers for equipment recommendation and for a save callback kept in static fields.
 * GetRecommendBaseEquip compares the player's equipment with the quality set for the player's
 * level band and, when nothing suitable is held, picks a base equip that has an open Copy route.
 * IsHas stores a callback, then closes whichever of RideUpController or DressUpController it
 * finds; clearCB empties the stored callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CommonAPI {

    public static Base_equip GetRecommendBaseEquip(List<User_equip> userEquips,int career,int type,int position) {
        Base_equip bestBe = null;
        Base_equip bbe = null;
        List<User_equip> listU = userEquips;
        int level = DataPort.user.GetUser().lv;
        // First level band whose levelDown to levelMax range contains the player's level; with no
        // band the method returns null.
        Base_equip_lv bel = DataPort.equip.ListBaseEquipLv.Find(d => d.levelDown <= level && d.levelMax >= level);
        if (bel != null)
        {
            int index = listU.FindIndex(d => d.BaseEquip.career == career && d.BaseEquip.type == type && d.BaseEquip.quality >= bel.quality && d.position == position);
            // A recommendation is made only when no held item of this career and type meets the
            // band quality at this position, nor at position 0.
            if (index == -1)
            {
                int index0 = listU.FindIndex(d => d.BaseEquip.career == career && d.BaseEquip.type == type && d.BaseEquip.quality >= bel.quality && d.position == 0);
                List<User_equip> listE = listU.FindAll(d => d.BaseEquip.career == career && d.BaseEquip.type == type);
                if (index0 == -1)
                {
                    // Quality 1 is requested when the player owns no item of this career and type,
                    // otherwise the band quality; for example, a band of quality 3 with only
                    // lower-quality items held gives a quality-3 base equip.
                    bbe = BaseDataManager.instance.ListEquip.Find(d => d.type == type && d.career == career && d.quality == (listE.Count == 0 ? 1 : bel.quality));
                }
            }
        }
        if (bbe != null)
        {
            //判断下有没有途径可以搞到装备
            string[] result = bbe.compose.ToArray(':');
            bool isOk = false;
            // The first ':'-separated part of compose is the route lookup key; no route data means
            // no recommendation.
            Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>> dic = DataPort.getWay.GetData(result[0]);
            if (null == dic)
            {
                return null;
            }
            foreach (GetWayTo.GoToType k in dic.Keys)
            {
                List<GetWayTo.GetWayToVo> goToList = dic[k];
                if (k == GetWayTo.GoToType.Copy)
                {
                    foreach (GetWayTo.GetWayToVo getWayToVo in goToList)
                    {
                        if (getWayToVo.isOpen)
                        {
                            isOk = true;
                            break;
                        }
                    }
                }
                if (isOk) break;
            }

            // Only a Copy-type route with isOpen set lets the equip be returned; other route types
            // are ignored.
            if (isOk)
                bestBe = bbe;
        }
        return bestBe;
    }

    /// <summary>  /// 武将界面--是否有回调  /// </summary>  
    public static bool IsHas(Action<System.Object> value, object _saveCallBackObj = null)
    {
        //被设置一次后赋值变为静态值，要清理
        saveCallBackObj = _saveCallBackObj;
        saveCallBack = value;

        // The callback stays stored only when one of these controllers is found and closed;
        // otherwise it is cleared before returning false.
        if (RideUpController.Instance)
        {
            RideUpController.Instance.OnClose();
            return true;
        }
        else if (DressUpController.Instance)
        {
            DressUpController.Instance.OnClose();
            return true;
        }

        clearCB();

        return false;
    }

    /// <summary>
    /// 武将等页面--退出时清理静态变量
    /// </summary>
    public static void clearCB()
    {
        CommonAPI.saveCallBack = null;
        CommonAPI.saveCallBackObj = null;
    }


    /// <summary>
    /// 武将界面--保存后回调
    /// </summary>
    public static Action<System.Object> saveCallBack;
    /// <summary>
    /// Set together with saveCallBack in IsHas and cleared with it by clearCB.
    /// </summary>
    public static object saveCallBackObj;

}
