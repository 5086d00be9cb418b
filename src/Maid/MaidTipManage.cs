/*
 * Static access point that opens the maid tip panels through UIViewSwitcher. instance is set in
 * Awake and cleared in OnDestroy, so it is non-null only while this object lives. Every panel
 * except the property tip opens on the front canvas.
 */
using LitJson;
using UnityEngine;

namespace Maid
{
    public class MaidTipManage : MonoBehaviour
    {
        public static MaidTipManage instance;

        [SerializeField]
        private Transform tipCont;

        public MaidTipManage()
        {
        }

        private void Awake()
        {
            MaidTipManage.instance = this;
        }

        private void OnDestroy()
        {
            MaidTipManage.instance = null;
        }

        public void ShowKill(int ouid)
        {
            JsonData jsonDatum = new JsonData();
            jsonDatum["ouid"] = ouid;
            // The kill tip opens only after Maid.SnatchMaid replies. The ouid and the reply travel
            // to MaidTipKill inside a TipKillVo.
            SocketController.api("Maid.SnatchMaid", jsonDatum, (obj) =>
            {
                TipKillVo tipKillVo = new TipKillVo(ouid, obj);
                UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "MaidTipKill", ViewState.Show, tipKillVo, true, false, true, null, false);
            }, true);
        }

        public void ShowLog(object data)
        {
            UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "MaidTipLog", ViewState.Show, data, true, false, true, null, false);
        }

        public void ShowOut(object data)
        {
            UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "MaidTipOut", ViewState.Show, data, true, false, true, null, false);
        }

        public void ShowOutGet(object data)
        {
            UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "MaidTipOutGet", ViewState.Show, data, true, false, true, null, false);
        }

        public void ShowProperty(object data)
        {
            // The property tip is parented to tipCont rather than the front canvas.
            UIViewSwitcher.LoadToState(this.tipCont, "MaidTipProperty", ViewState.Show, data, true, false, true, null, false);
        }
    }
}
