/*
 * Two StarBaseSDK variants that differ only in the host they set before base.Init and in the
 * channel id they report, "1" or "2".
 */
using LitJson;
using UnityEngine;
namespace sdk
{
	class StarSDK : StarBaseSDK
    {
        public override void Init(){
			host = "http://mg.example/auth/amfphp/Services/Server.php";
            base.Init();
        }
        public override string getChannelID() {
            return "1";
        }
    }
}

namespace sdk
{
	class StarTWSDK : StarBaseSDK
    {
        public override void Init(){
			host = "http://203.0.113.10/auth/amfphp/Services/Server.php";
            base.Init();
        }
        public override string getChannelID() {
            return "2";
        }
    }
}
