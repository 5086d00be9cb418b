/*
 * Drives a maid's three training rows: gift, high and lian. setData stores the maid and hides the
 * whole bar once the maid's level reaches baseData.max. Otherwise it loads the base_maid_other row
 * once and the VIP row for the user's VIP level, then updateUI refreshes texts, button states and
 * the forGift red-dot entry. Clicks check VIP level or resources and then call
 * MaidMain.onClickUnLockTrain with type 1 for gift, 2 for high and 3 for lian. All three report to
 * giftCB.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidTrainBtns : MonoBehaviour
    {
        [SerializeField]
        private GameObject TrainLian;

        [SerializeField]
        private GameObject TrainHight;

        [SerializeField]
        private GameObject TrainGift;

        [SerializeField]
        private GameObject btnTrainLian;

        [SerializeField]
        private GameObject btnTrainLianDisable;

        [SerializeField]
        private GameObject btnTrainHight;

        [SerializeField]
        private GameObject btnTrainHightDisable;

        [SerializeField]
        private Text TxtTrainLianTip;

        [SerializeField]
        private Text TxtTrainHightTip;

        [SerializeField]
        private Text TxtTrainGiftTip;

        [SerializeField]
        private GameObject TrainLianTipSpar;

        [SerializeField]
        private GameObject TrainHightTipSpar;

        [SerializeField]
        private Text TxtTrainLianSpar;

        [SerializeField]
        private Text TxtTrainHightSpar;

        /// <summary>
        /// VIP row for the user's current VIP level. Its conNum and highLv are the limits compared
        /// with the user's conNum and highNum counters.
        /// </summary>
        private Base_vip vip;

        private User_maid vo;

        /// <summary>
        /// First row of base_maid_other, loaded once. openCon and openHigh are the VIP levels the
        /// lian and high rows need.
        /// </summary>
        private Base_maidOther maidOther;

        public MaidTrainBtns()
        {
        }

        /// <summary>
        /// Shared reply handler for all three training types. The experience effect and the model
        /// action each run only when their target exists.
        /// </summary>
        private void giftCB(JsonData obj)
        {
            if (PanelMaid.instance)
            {
                PanelMaid.instance.showExpEff(obj);
            }
            if (Proxy_BZHW.modelSingle != null)
            {
                Proxy_BZHW.modelSingle.PlayBuyAction("tap_head");
            }
        }

        public void onClickTrainGift()
        {
            // Short of gift: a message, a route to obtain gift and the MaidNoGift weak-tip step
            // are shown, and no request is sent.
            if (this.vo.baseData.giftNum > DataPort.user.data.gift)
            {
                DataPort.tip.ViewSys(Language.Get(31063, null), false);
                DataPort.tip.ViewGetWayTo("gift");
                WeakTip.onClickBtnNext(base.gameObject, "MaidNoGift");
            }
            else
            {
                WeakTip.onClickBtnNext(base.gameObject, "MaidUnLockGift");
                MaidMain.instance.onClickUnLockTrain(this.vo.baseData.id, 1, new Action<JsonData>(this.giftCB));
            }
        }

        public void onClickTrainHDisable()
        {
            // Only reacts when the VIP level is below openHigh. At or above it the click does
            // nothing.
            if (DataPort.user.data.vip < this.maidOther.openHigh)
            {
                DataPort.tip.ViewSys(Language.Get(31064, new string[] { this.maidOther.openHigh.ToString() }), false);
                return;
            }
        }

        public void onClickTrainHight()
        {
            // The charge prompt appears only when the counter has reached the limit and spar is
            // short. Example: highNum 5, highLv 5, spar 10 and highSpar 20 prompt. With highNum 4
            // the request is sent.
            if (DataPort.user.data.highNum >= this.vip.highLv && this.vo.baseData.highSpar > DataPort.user.data.spar)
            {
                DataPort.tip.ViewAnswerGo(Language.Get(8, null), Language.Get(4, null), () => { MainController.OpenUI("Charge", null, null, false, false, null); }, null);
            }
            else
            {
                MaidMain.instance.onClickUnLockTrain(this.vo.baseData.id, 2, new Action<JsonData>(this.giftCB));
            }
        }

        public void onClickTrainLDisable()
        {
            // Only reacts when the VIP level is below openCon. At or above it the click does
            // nothing.
            if (DataPort.user.data.vip < this.maidOther.openCon)
            {
                DataPort.tip.ViewSys(Language.Get(31064, new string[] { this.maidOther.openCon.ToString() }), false);
                return;
            }
        }

        public void onClickTrainLian()
        {
            // Same rule for lian: both conNum at its limit and spar below conSpar are needed for
            // the prompt. Otherwise type 3 is requested.
            if (DataPort.user.data.conNum >= this.vip.conNum && this.vo.baseData.conSpar > DataPort.user.data.spar)
            {
                DataPort.tip.ViewAnswerGo(Language.Get(8, null), Language.Get(4, null), () => { MainController.OpenUI("Charge", null, null, false, false, null); }, null);
            }
            else
            {
                MaidMain.instance.onClickUnLockTrain(this.vo.baseData.id, 3, new Action<JsonData>(this.giftCB));
            }
        }

        private void setBtnsStatus()
        {
            // The lian row is shown only from openHigh up and enabled only from openCon up. For
            // example, openHigh 2, openCon 5 and VIP 3 show the row greyed with the required-level
            // text.
            if (DataPort.user.data.vip >= this.maidOther.openHigh)
            {
                this.TrainLian.gameObject.SetActive(true);
                if (DataPort.user.data.vip >= this.maidOther.openCon)
                {
                    this.btnTrainLian.gameObject.SetActive(true);
                    this.btnTrainLianDisable.gameObject.SetActive(false);
                }
                else
                {
                    // Locked state swaps the spar cost text for the required VIP level at a larger
                    // font; updataText resets the font to 26.
                    this.TrainLianTipSpar.gameObject.SetActive(false);
                    this.TxtTrainLianSpar.fontSize = 30;
                    this.TxtTrainLianSpar.text = Language.Get(57, new string[] { this.maidOther.openCon.ToString() });
                    this.btnTrainLian.gameObject.SetActive(false);
                    this.btnTrainLianDisable.gameObject.SetActive(true);
                    Func.SetGrey(this.btnTrainLianDisable.gameObject, true, true, true);
                }
            }
            else
            {
                this.TrainLian.gameObject.SetActive(false);
            }
            // The high row shows for any VIP above 0 and becomes clickable from openHigh. Below
            // that it shows the greyed button and the required level.
            if (DataPort.user.data.vip > 0)
            {
                this.TrainHight.gameObject.SetActive(true);
                if (DataPort.user.data.vip >= this.maidOther.openHigh)
                {
                    this.btnTrainHight.gameObject.SetActive(true);
                    this.btnTrainHightDisable.gameObject.SetActive(false);
                }
                else
                {
                    this.TrainHightTipSpar.gameObject.SetActive(false);
                    this.TxtTrainHightSpar.fontSize = 30;
                    this.TxtTrainHightSpar.text = Language.Get(57, new string[] { this.maidOther.openHigh.ToString() });
                    this.btnTrainHight.gameObject.SetActive(false);
                    this.btnTrainHightDisable.gameObject.SetActive(true);
                    Func.SetGrey(this.btnTrainHightDisable.gameObject, true, true, true);
                }
            }
            else
            {
                this.TrainHight.gameObject.SetActive(false);
            }
        }

        public void setData(User_maid _vo)
        {
            this.vo = _vo;
            // A maid at its max level hides the whole bar, and nothing else is refreshed or
            // loaded.
            if (this.vo != null && this.vo.lv >= this.vo.baseData.max)
            {
                base.gameObject.SetActive(false);
                return;
            }
            // Kept across setData calls, so the table is read only the first time.
            if (this.maidOther == null)
            {
                this.maidOther = Singleton.Instance.DBH.SelectFirstDB<Base_maidOther>("base_maid_other", "1", string.Empty);
            }
            // Re-read on every setData, so a VIP change shows up on the next refresh.
            this.vip = DataPort.vip.SelectFirstBase(DataPort.user.data.vip);
            this.updateUI();
        }

        private void Start()
        {
        }

        private void updataText()
        {
            // Once the counter reaches the VIP limit, the remaining-count text gives way to the
            // spar cost.
            if (DataPort.user.data.conNum >= this.vip.conNum)
            {
                this.TxtTrainLianTip.gameObject.SetActive(false);
                this.TxtTrainLianSpar.gameObject.SetActive(true);
                this.TrainLianTipSpar.gameObject.SetActive(true);
            }
            else
            {
                this.TxtTrainLianTip.gameObject.SetActive(true);
                this.TxtTrainLianSpar.gameObject.SetActive(false);
                this.TrainLianTipSpar.gameObject.SetActive(false);
            }
            if (DataPort.user.data.highNum >= this.vip.highLv)
            {
                this.TxtTrainHightTip.gameObject.SetActive(false);
                this.TxtTrainHightSpar.gameObject.SetActive(true);
                this.TrainHightTipSpar.gameObject.SetActive(true);
            }
            else
            {
                this.TxtTrainHightTip.gameObject.SetActive(true);
                this.TxtTrainHightSpar.gameObject.SetActive(false);
                this.TrainHightTipSpar.gameObject.SetActive(false);
            }
            // Remaining counts clamp at 0. For example, highLv 5 and highNum 7 show 0/5.
            int highLeft = this.vip.highLv - DataPort.user.data.highNum;
            int conLeft = this.vip.conNum - DataPort.user.data.conNum;
            this.TxtTrainHightTip.text = string.Concat(Language.Get(56, null), (highLeft < 0 ? 0 : highLeft).ToString(), "/", this.vip.highLv);
            this.TxtTrainLianTip.text = string.Concat(Language.Get(56, null), (conLeft < 0 ? 0 : conLeft).ToString(), "/", this.vip.conNum);
            this.TxtTrainLianSpar.fontSize = 26;
            this.TxtTrainHightSpar.fontSize = 26;
            // Text 31061 is formatted with 40 or 20, and the maid's conSpar or highSpar cost is
            // appended.
            this.TxtTrainLianSpar.text = string.Concat(Language.Get(31061, new string[] { "40" }), " ", this.vo.baseData.conSpar);
            this.TxtTrainHightSpar.text = string.Concat(Language.Get(31061, new string[] { "20" }), " ", this.vo.baseData.highSpar);
            this.TxtTrainGiftTip.text = string.Concat(Language.Get(31062, null), this.vo.baseData.giftNum);
        }

        private void updateUI()
        {
            // Texts must be set before setBtnsStatus, which overwrites the spar text and size on
            // locked rows. Swapping the two calls would show cost text on locked rows.
            this.updataText();
            this.setBtnsStatus();
            this.UpdateRedMessage();
        }

        private void UpdateRedMessage()
        {
            DataPort.redMessage.UpdateMessageByName("maid/forGift", null);
        }
    }
}
