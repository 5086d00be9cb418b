/*
 * Shows the snatch log in a DataListController. Each show hides the template cell, shows tip text
 * 31051 and calls Maid.SnatchLog. The reply handler back reads the log from DataPort.maid, swaps
 * in the empty-log text or hides the tip, then reloads the list. Cells are filled through
 * CellMaidLogRes.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Maid
{
    public class MaidTipLog : DataListController<User_maidSnatchLog>
    {
        [SerializeField]
        private GameObject resCell;

        [SerializeField]
        private Text noLogTip;

        public MaidTipLog()
        {
        }

        /// <summary>
        /// The reply payload is ignored. The entries are read from DataPort.maid after the request
        /// completes.
        /// </summary>
        private void back(JsonData obj)
        {
            this.dataList = DataPort.maid.GetDataAllLog();
            if (this.dataList == null || this.dataList.Count == 0)
            {
                this.noLogTip.text = Language.Get(31052, null);
                this.noLogTip.gameObject.SetActive(true);
            }
            else
            {
                this.noLogTip.gameObject.SetActive(false);
            }
            base.Reload();
        }

        public void OnClickClose()
        {
            UIViewSwitcher.SetState("MaidTipLog", ViewState.Hide, null, false, false, false, null);
        }

        protected override void OnBeforeShow()
        {
            this.resCell.gameObject.SetActive(false);
            this.toGetData();
        }

        protected override void OnUpdateCell(RectTransform cell, int i)
        {
            cell.GetComponent<CellMaidLogRes>().setData(this.dataList[i]);
        }

        private void Start()
        {
        }

        private void toGetData()
        {
            // This tip stays visible until back either replaces its text or hides it.
            this.noLogTip.text = Language.Get(31051, null);
            this.noLogTip.gameObject.SetActive(true);
            SocketController.api("Maid.SnatchLog", new JsonData(), new Action<JsonData>(this.back), true);
        }
    }
}
