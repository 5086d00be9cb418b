/*
 * Unlock buttons for a maid, paid with gift or spar. setData stores the maid and shows both costs.
 * onClickUnLock checks the chosen resource and calls MaidMain.onClickUnLockTrain with type 0 for
 * gift and 1 for spar. On reply, cb plays the love, model and experience feedback.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidUnLockBtns : MonoBehaviour
    {
        [SerializeField]
        private Text txt_unLockSpar;

        [SerializeField]
        private Text txt_unLockGift;

        private User_maid vo;

        public MaidUnLockBtns()
        {
        }

        public void onClickUnLock(bool isSpar)
        {
            if (!isSpar)
            {
                // Short of gift: a message, a route to obtain gift and the MaidNoGift weak-tip
                // step are shown, and no request is sent.
                if (this.vo.baseData.openGift > DataPort.user.data.gift)
                {
                    DataPort.tip.ViewSys(Language.Get(31063, null), false);
                    DataPort.tip.ViewGetWayTo("gift");
                    WeakTip.onClickBtnNext(base.gameObject, "MaidNoGift");
                    return;
                }
                WeakTip.onClickBtnNext(base.gameObject, "MaidUnLockGift");
                MaidMain.instance.onClickUnLockTrain(this.vo.baseData.id, 0, new Action<JsonData>(this.cb));
                return;
            }
            // Short of spar: a prompt is shown whose action opens the Charge UI, and no request is
            // sent.
            if (this.vo.baseData.spar > DataPort.user.data.spar)
            {
                DataPort.tip.ViewAnswerGo(Language.Get(8, null), Language.Get(4, null), () => { MainController.OpenUI("Charge", null, null, false, false, null); }, null);
                return;
            }
            MaidMain.instance.onClickUnLockTrain(this.vo.baseData.id, 1, new Action<JsonData>(this.cb));
        }

        private void cb(JsonData obj)
        {
            if (((IDictionary)obj).Contains("unlock"))
            {
                bool isUnlock = (bool)obj["unlock"];
                // The unlock message shows only when the reply reports unlock and the maid level
                // is at least 1.
                if (isUnlock && this.vo.lv >= 1)
                {
                    DataPort.tip.ViewSys(Language.Get(31065, null), false);
                }
            }
            PanelMaid.instance.playLove();
            if (Proxy_BZHW.modelSingle != null)
            {
                Proxy_BZHW.modelSingle.PlayBuyAction("tap_head");
            }
            if (PanelMaid.instance)
            {
                PanelMaid.instance.showExpEff(obj);
            }
        }

        private void Start()
        {
        }

        private void updateUI()
        {
            this.txt_unLockSpar.text = Language.Get(31062, null) + this.vo.baseData.spar.ToString();
            this.txt_unLockGift.text = Language.Get(31062, null) + this.vo.baseData.openGift.ToString();
        }

        public void setData(User_maid _vo)
        {
            this.vo = _vo;
            this.updateUI();
        }
    }
}
