// Stand-in for the StarSDK plug-in's StarPayInfo (com.pelsalio.util): the order that the game hands to
// the platform's billing.
namespace com.pelsalio.util
{
    public class StarPayInfo
    {
        public string fpid;
        public string cporderid;
        public string openid;
        public string price;
        public string productInfo;
        public string productName;
        public string userId;
        public string userLv;
        public string userName;
        public string userServerId;
        public string userServerName;
        public string userSpar;
        public string userVipLv;
        public string userPartyName;
        public string extra;
        public string sparName;
    }
}
