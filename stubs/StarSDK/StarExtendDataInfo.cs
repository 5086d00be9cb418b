// Stand-in for the StarSDK plug-in's StarExtendDataInfo (com.pelsalio.starsdk): the role's data that
// the game submits to the platform, and the kinds of submission.
namespace com.pelsalio.starsdk
{
    public class StarExtendDataInfo
    {
        /// <summary>Entering the game (select_type "4").</summary>
        public const string Type_EnterGame = "4";

        public string type;
        public string userId;
        public string userLv;
        public string userName;
        public string userServerId;
        public string userServerName;
        public string userVipLv;
        public string userSpar;
        public string userCreateT;
        public string sparName;
        public int professionid;
        public string profession;
        public string gender;
        public int power;
        public int userPartyId;
        public string userPartyName;
        public int partyroleid;
        public string partyrolename;
        public string friendlist;
    }
}
