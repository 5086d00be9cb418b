/*
 * Shows the current maid's level, talent levels, talent bonuses and model, and sends the maid out.
 * On entry setData takes DataPort.maid.GetCurrMaid. updataUI then fills the texts from
 * base_maid_talent rows and loads the model into contSpine. onClickOut refuses when maidNum has
 * reached travelMaxNum; otherwise it calls Maid.MaidTravle and closes the tip on reply.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidTipOut : MonoBehaviour
    {
        [SerializeField]
        private Text txt_lv;

        [SerializeField]
        private Text txt_name;

        [SerializeField]
        private Text txt_goldLv;

        [SerializeField]
        private Text txt_giftLv;

        [SerializeField]
        private Text txt_boxLv;

        [SerializeField]
        private Text txt_goldInfo;

        [SerializeField]
        private Text txt_giftInfo;

        [SerializeField]
        private Text txt_boxInfo;

        [SerializeField]
        private GameObject contSpine;

        private User_maid vo;

        private MaidModelLoad model;

        public MaidTipOut()
        {
        }

        public void OnBeforEnter()
        {
            object obj = UIViewPipeline.Get("MaidTipOut", false);
            this.setData();
        }

        public void onClickOut()
        {
            // Example: with travelMaxNum 3 and maidNum 3 the request is refused with a message.
            // With maidNum 2 it is sent.
            if (DataPort.user.data.maidNum >= DataPort.maid.travelMaxNum)
            {
                DataPort.tip.ViewSys(Language.Get(31019, null), false);
                return;
            }
            JsonData jsonData = new JsonData();
            // The request carries the base id of whatever maid is current at click time.
            jsonData["mid"] = DataPort.maid.GetCurrMaid().baseData.id;
            SocketController.api("Maid.MaidTravle", jsonData, new Action<JsonData>(this.MaidTravleCB), true);
        }

        private void MaidTravleCB(JsonData obj)
        {
            this.OnClickClose();
        }

        public void OnClickClose()
        {
            UIViewSwitcher.LoadToState(null, "MaidTipOut", ViewState.Hide, null, false, false, false, null, false);
        }

        private void setData()
        {
            this.vo = DataPort.maid.GetCurrMaid();
            this.updataUI();
        }

        private void Start()
        {
        }

        private void updataUI()
        {
            this.txt_name.text = this.vo.baseData.name;
            this.txt_lv.text = string.Concat("L", this.vo.lv);
            this.txt_goldLv.text = string.Concat("L", this.vo.goldlv);
            this.txt_giftLv.text = string.Concat("L", this.vo.giftlv);
            this.txt_boxLv.text = string.Concat("L", this.vo.boxlv);
            // Each talent level selects its own row by lv, so gold, gift and box may read three
            // different rows of the same table.
            Base_maidTalent base_maidTalent = Singleton.Instance.DBH.SelectFirstDB<Base_maidTalent>("base_maid_talent", string.Concat("lv=", this.vo.goldlv), string.Empty);
            this.txt_goldInfo.text = string.Concat(Language.Get(30153, null), base_maidTalent.gold);
            base_maidTalent = Singleton.Instance.DBH.SelectFirstDB<Base_maidTalent>("base_maid_talent", string.Concat("lv=", this.vo.giftlv), string.Empty);
            this.txt_giftInfo.text = string.Concat(Language.Get(30154, null), base_maidTalent.gift);
            base_maidTalent = Singleton.Instance.DBH.SelectFirstDB<Base_maidTalent>("base_maid_talent", string.Concat("lv=", this.vo.boxlv), string.Empty);
            this.txt_boxInfo.text = string.Concat(Language.Get(30155, null), base_maidTalent.box);
            this.loadSpine();
        }

        private void loadSpine()
        {
            // The model arrives through a callback. It is parented to contSpine while keeping its
            // local transform, moved to layer 12 with all its children, then set to idle.
            MaidModelLoad.CreateModel(this.vo.baseData, (model) =>
            {
                this.model = model;
                this.model.transform.SetParent(this.contSpine.transform, false);
                this.model.gameObject.SetLayerRecursively(12);
                this.model.playIdle_1();
            });
        }
    }
}
