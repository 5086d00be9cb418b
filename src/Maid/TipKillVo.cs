/*
 * Carries the target ouid and its SnatchMaid reply from MaidTipManage.ShowKill to MaidTipKill.
 */
using LitJson;

namespace Maid
{
    public class TipKillVo
    {
        public int ouid;

        public JsonData jsdata;

        public TipKillVo(int _ouid, JsonData _jsdata)
        {
            this.ouid = _ouid;
            this.jsdata = _jsdata;
        }
    }
}
