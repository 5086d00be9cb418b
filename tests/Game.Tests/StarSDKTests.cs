using System.Collections.Generic;
using com.pelsalio.starsdk;
using com.pelsalio.util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StarSDKTests
    {
        class Receiver : MonoBehaviour
        {
            public readonly List<string> answers = new List<string>();

            void InitSucceed(string msg)
            {
                answers.Add("InitSucceed " + msg);
            }

            void PurchaseCanceled(string msg)
            {
                answers.Add("PurchaseCanceled " + msg);
            }
        }

        [Fact]
        public void InitIsDoneAndPayIsCancelledByNameOnTheNextFrame()
        {
            World world = new World();
            GameObject go = new GameObject("VelvaRaSDK");
            Receiver receiver = go.AddComponent<Receiver>();
            SDKConnector sdk = go.AddComponent<SDKConnector>();
            Assert.False(sdk.IsShowSDKLogin);

            sdk.StarSDKInit("InitSucceed", "LogoutSucceed", "doExit");
            sdk.StarSDKPay(new StarPayInfo(), "PurchaseSucceed", "PurchaseCanceled", true);
            Assert.Empty(receiver.answers);
            world.Run("wait 0.02");
            Assert.Equal(new[] { "InitSucceed {\"code\":\"0\"}", "PurchaseCanceled {\"code\":\"1\"}" }, receiver.answers);
        }
    }
}
