/*
 * Runs a short slow-motion armor-break moment in PvE fights. Init builds the single instance only
 * when enable is true and queues the effect asset. OnBreak then plays a particle effect at the
 * role, drops Time.timeScale to ZOOM, switches the camera to the ArmorBreak view and schedules
 * EndArmorBreak after TIME_HOLD to restore speed and camera. Destroy removes the effect object and
 * clears the instance so a later Init can build a new one. Before Init, or when enable was false,
 * OnBreak and Destroy do nothing.
 */
using UnityEngine;
using Common;

/// <summary>
/// 破甲
/// </summary>
public class ArmorBreak
{
    /// <summary>
    /// Time scale used during the break: 0.3 runs the game at 30% speed until EndArmorBreak sets it
    /// back to 1.
    /// </summary>
    const float ZOOM = 0.3F;

    const float TIME_HOLD = 2F;

    /// <summary>
    /// Created on the first break and reused by every later break, so the asset is instantiated
    /// once per instance.
    /// </summary>
    Transform eff;
    ParticleSystem effPs;

    const string EFF_ASSET_KEY = "fight/eff";
    const string EFF_ASSET_NAME = "ArmorBreak";

    /// <summary>
    /// pve 野猪副本破甲相关
    /// </summary>
    static bool enable
    {
        get
        {
            // Non-PvE fights never get the effect; in PvE it is on when the current fight has a
            // boss or the fight is the wild boar copy.
            if (!GameInfo.fightSType.isPve)
            {
                return false;
            }
            FightStartPve pve = GameInfo.fightSType.fightStartType as FightStartPve;

            if (!pve.curFight.haveBoss && !GameInfo.fightSType.isWildBoarCopy)
            {
                return false;
            }
            return true;
        }
    }

    private static ArmorBreak I;

    public static void Init()
    {
        // The I != null check makes repeated Init calls return early instead of replacing the live
        // instance and its effect.
        if (I != null || !enable)
        {
            return;
        }
        I = new ArmorBreak();
        I.ResourcesPrepared();
    }

    public static void OnBreak(RoleBase r)
    {
        if (I == null)
        {
            return;
        }
        I._OnBreak(r);
    }

    public static void Destroy()
    {
        if (I == null)
        {
            return;
        }
        I._Destroy();
    }

    void _OnBreak(RoleBase r)
    {
        AppearEff(r);
        CameraOnBreak(r);

        // TIME_HOLD (2) is the delay passed to DelayAction before EndArmorBreak restores time
        // scale and camera.
        BaseISingleton<DelayActionManager>.I.DelayAction(EndArmorBreak, TIME_HOLD, true);
    }

    /// <summary>
    /// 破甲结束
    /// </summary>
    void EndArmorBreak()
    {
        // Resets to exactly 1, not to whatever scale was set before the break.
        Time.timeScale = 1;
        BaseISingleton<CameraManager>.I.EndArmorBreak();
    }

    #region 资源相关

    void ResourcesPrepared()
    {
        // Queues the same bundle key and asset name that AppearEff later reads with
        // LoadManager.GetBundleAsset.
        GameInfo.AddPreparation(EFF_ASSET_KEY, EFF_ASSET_NAME);
    }

    /// <summary>
    /// 破甲光球特效
    /// </summary>
    void AppearEff(RoleBase r)
    {
        Vector3 pos = r.m_transform.position;
        if (eff == null)
        {
            GameObject eff0 = LoadManager.GetBundleAsset<GameObject>(EFF_ASSET_KEY, EFF_ASSET_NAME);
            GameObject eff1 = Object.Instantiate<GameObject>(eff0);
            eff = eff1.GetComponent<Transform>();
            effPs = eff.gameObject.GetComponent<ParticleSystem>();
        }
        eff.position = pos;
        eff.gameObject.SetActive(true);
        // Clear before Play restarts the effect from empty, even if particles from an earlier
        // break are still alive.
        effPs.Clear();
        effPs.Play(true);
    }

    /// <summary>
    /// 破甲时相机
    /// </summary>
    void CameraOnBreak(RoleBase r)
    {
        Time.timeScale = ZOOM;
        BaseISingleton<CameraManager>.I.SetCamera(CameraType.ArmorBreak, r);
    }

    #endregion

    void _Destroy()
    {
        if (eff != null)
        {
            Object.Destroy(eff.gameObject);
        }
        // Clearing the static instance lets the next Init pass its I != null check and start
        // fresh.
        I = null;
    }

}
