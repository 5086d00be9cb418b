using System;
using LitJson;
using UnityEngine;

/// <summary>
/// The maid view's main part: sends the unlock and training requests of its buttons.
/// </summary>
public class MaidMain : MonoBehaviour
{
    public static MaidMain instance;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Unlocks a locked maid (mode 0 gifts, 1 spar) or trains an unlocked one (1 gift, 2 high,
    /// 3 super): the server reads the mode by the maid's state.
    /// </summary>
    public void onClickUnLockTrain(int mid, int mode, Action<JsonData> cb)
    {
        JsonData jsonData = new JsonData();
        jsonData["mid"] = mid;
        jsonData["type"] = mode;
        SocketController.api("Maid.UnLockTrain", jsonData, cb, true);
    }
}
