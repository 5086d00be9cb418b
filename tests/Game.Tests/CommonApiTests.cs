using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CommonApiTests
    {
        [Fact]
        public void RecommendsTheBandsEquipmentOnlyWhenNoneFitsAndACopyRouteIsOpen()
        {
            new World();
            // One level band: quality 2, levels 1 to 10.
            World.Rows("base_equip_lv", "id,quality,levelDown,levelMax", new object[] { 1, 2, 1, 10 });
            World.Rows("base_equip", "id,career,type,quality,compose", new object[] { 501, 1, 1, 1, "i_900:3" }, new object[] { 502, 1, 1, 2, "i_901:3" });
            DataPort.Reset();
            // The i_900 route opens at level 1 and the i_901 route only at level 9.
            DataPort.getWay.Load(JsonMapper.ToObject("{\"getWays\":[{\"award\":\"i_900\",\"type\":0,\"lv\":1},{\"award\":\"i_901\",\"type\":0,\"lv\":9}]}"));
            DataPort.user.Load(JsonMapper.ToObject("{\"lv\":5}"));
            // At level 5 only the i_900 route is open, so 501 is the one offered to an empty bag.
            Assert.Equal(501, CommonAPI.GetRecommendBaseEquip(new System.Collections.Generic.List<User_equip>(), 1, 1, 1).id);
            var spare = new User_equip { eid = 501 };
            // A spare 501 already held means nothing is offered.
            Assert.Null(CommonAPI.GetRecommendBaseEquip(new System.Collections.Generic.List<User_equip> { spare }, 1, 1, 1));
            DataPort.user.Load(JsonMapper.ToObject("{\"lv\":9}"));
            // Level 9 opens the i_901 route, so 502 is offered even with the spare 501 held.
            Assert.Equal(502, CommonAPI.GetRecommendBaseEquip(new System.Collections.Generic.List<User_equip> { spare }, 1, 1, 1).id);
            // A 502 already worn at position 1 stops the offer.
            Assert.Null(CommonAPI.GetRecommendBaseEquip(new System.Collections.Generic.List<User_equip> { new User_equip { eid = 502, position = 1 } }, 1, 1, 1));
        }

        [Fact]
        public void IsHasClosesAnOpenDressViewAndKeepsTheCallback()
        {
            new World();
            System.Action<object> callback = o => { };
            // Without an open DressUp view nothing is closed and the callback is not kept.
            Assert.False(CommonAPI.IsHas(callback, 3));
            Assert.Null(CommonAPI.saveCallBack);
            var view = new GameObject("DressUp");
            view.AddComponent<UIView>();
            view.AddComponent<DressUpController>();
            // The view counts as open once a DressUp object carries both components.
            Assert.True(CommonAPI.IsHas(callback, 3));
            Assert.Same(callback, CommonAPI.saveCallBack);
            Assert.Equal(3, CommonAPI.saveCallBackObj);
        }
    }
}
