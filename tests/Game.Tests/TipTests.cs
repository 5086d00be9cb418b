using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The item tips and award tips, opened as the game opens them, on rows and player data made here.</summary>
    public class TipTests
    {
        /// <summary>
        /// Ports are reset before the user loads, so no bag or user data carries over. Language is
        /// destroyed and re-inited after the rows are written, so the texts just added are the ones
        /// read.
        /// </summary>
        static World Open(string user = "{\"uid\":1,\"lv\":5,\"vip\":0,\"spar\":50,\"roleId\":1001}")
        {
            var world = new World("ui");
            DataPort.Reset();
            World.Rows("base_language", "id,language", new object[] { 107, "Owned #" }, new object[] { 121, "Got" }, new object[] { 122, "Not got" },
                new object[] { 45001, "HP" }, new object[] { 45002, "Attack" }, new object[] { 181, "Not enough spar" }, new object[] { 23027, "Need spar" },
                new object[] { 12113, "VIP 2 needed" }, new object[] { 12114, "Cost #, max #, left #/#" }, new object[] { 44048, "Try again" });
            World.Rows("base_item", "id,name,info,type,quality,urlPic", new object[] { 1001, "Potion", "Heals", 1, 2, "potion" }, new object[] { 1002, "Stone", "Hard", 1, 3, "stone" },
                new object[] { 1012, "Dust", "", 1, 1, "dust" }, new object[] { 1016, "Big dust", "", 1, 1, "dust" });
            Language.Destroy();
            Language.Init();
            DataPort.user.Load(JsonMapper.ToObject(user));
            return world;
        }

        static Text Text(string path)
        {
            return World.Find<Text>("UI/Front/" + path);
        }

        [Fact]
        public void ItemTipShowsTheItemWithTheBagCountAndAGetWayOnlyWhereThereIsOne()
        {
            var world = Open();
            DataPort.getWay.Load(JsonMapper.ToObject("{\"getWays\":[{\"award\":\"i_1001\",\"type\":0,\"lv\":1}]}"));
            DataPort.item.Load(JsonMapper.ToObject("[{\"iid\":1001,\"num\":4}]"));
            GameObject loaded = null;
            // Stone is not in the bag, so the count reads 0. The only get way is for i_1001, so
            // the GetWay button stays hidden.
            DataPort.tip.ViewData(Singleton.Instance.DBH.GetBaseData<Base_item>(1002), go => loaded = go);
            Assert.Equal("TipItem", loaded.name);
            Assert.Equal("Owned 0", Text("TipItem/Num").text);
            Assert.False(World.Find("UI/Front/TipItem/GetWay").activeSelf);
            world.Run("click UI/Front/TipItem/Close");
            DataPort.tip.ViewData(Singleton.Instance.DBH.GetBaseData<Base_item>(1001));
            world.Run("wait 0.1");
            Assert.Equal(("Potion", "Owned 4", "Heals"), (Text("TipItem/Name").text, Text("TipItem/Num").text, Text("TipItem/Info").text));
            Assert.True(World.Find("UI/Front/TipItem/GetWay").activeSelf);
            // Showing a second item refills the same cell rather than adding another.
            Assert.Equal(1, World.Find("UI/Front/TipItem/Cell").transform.childCount);
            world.Run("click UI/Front/TipItem/GetWay");
            Assert.False(World.Find("UI/Front/TipItem").activeSelf);
            Assert.True(World.Find("UI/Front/GetWayTo").activeSelf);
        }

        [Fact]
        public void EquipAndDressTipsListTheirValues()
        {
            var world = Open();
            World.Rows("base_equip", "id,name,info,quality,property", new object[] { 501, "Blade", "Sharp", 2, "{\"attack\":20,\"hp\":5}" });
            DataPort.dress.Load(JsonMapper.ToObject("[{\"did\":601}]"));
            DataPort.tip.ViewData(Singleton.Instance.DBH.GetBaseData<Base_equip>(501));
            // Values are listed HP first, not in the order of the property JSON.
            Assert.Equal(("Blade", "HP:5\nAttack:20"), (Text("TipEquip/Name").text, Text("TipEquip/Prop").text));
            // Opening the same equip tip twice still leaves a single cell, as checked at the end.
            DataPort.tip.ViewData(Singleton.Instance.DBH.GetBaseData<Base_equip>(501));
            DataPort.tip.ViewData(new Base_dress { id = 601, name = "Robe", info = "Soft", property = "{\"hp\":30}" });
            // 601 is in the dress list, so it reads "Got". 602 is not, so it reads "Not got".
            Assert.Equal(("Robe", "HP:30", "Got"), (Text("TipDress/Name").text, Text("TipDress/Prop").text, Text("TipDress/Process").text));
            DataPort.tip.ViewData(new Base_dress { id = 602, name = "Cape", property = "{}" });
            world.Run("wait 0.1");
            Assert.Equal("Not got", Text("TipDress/Process").text);
            Assert.Equal(1, World.Find("UI/Front/TipDress/Cell").transform.childCount);
            Assert.Equal(1, World.Find("UI/Front/TipEquip/Cell").transform.childCount);
        }

        [Fact]
        public void RisingAwardsEachShowTheirNameAndCountThenGo()
        {
            var world = Open();
            // Each award gets its own rising line, showing the item name and its count.
            DataPort.tip.ShowTipAll("i_1001:2,i_1002:1");
            var up = World.Find("UI/Front/TipUp").transform;
            Assert.Equal(2, up.childCount);
            Assert.Equal("Stone x1", up.GetChild(1).Find("Info").GetComponent<Text>().text);
            Assert.Contains("GetPrizeTip", MasterAudio.Played);
            world.Run("wait 0.5");
            // Half a second in, the line has risen to about 311.5. By 1.1 s every line is gone.
            Assert.Equal(311.5f, up.GetChild(1).localPosition.y, 1);
            world.Run("wait 0.6");
            Assert.Equal(0, up.childCount);
        }

        [Fact]
        public void AwardListShowsOnceUntilClosedThenRunsItsCloseCallback()
        {
            var world = Open();
            int closed = 0;
            DataPort.tip.ViewAwardList("i_1001:2,i_1002:1", () => closed++);
            // A second call while the list is open is ignored, along with its callback. So closed
            // ends at 1, not 11.
            DataPort.tip.ViewAwardList("i_1002:9", () => closed += 10);
            var awards = World.Find("UI/Front/TipInBag/Content/Awards").transform;
            Assert.Equal(2, awards.childCount);
            Assert.NotNull(awards.GetChild(0).Find("contParent/CommonCell(Clone)"));
            Assert.Equal("2", awards.GetChild(0).Find("contParent/CommonCell(Clone)/Num").GetComponent<Text>().text);
            world.Run("click UI/Front/TipInBag/InBag");
            Assert.Null(World.Find("UI/Front/TipInBag"));
            Assert.Equal(1, closed);
        }

        [Fact]
        public void ExplainTipFillsThePointExchangePlaceholders()
        {
            new World("ui");
            // #num3$ and #exchange3$ take the num and exchange fields of point exchange row 3.
            World.Rows("base_explain", "id,eid,content", new object[] { 1, 12, "Pay #num3$ for #exchange3$" });
            World.Rows("base_point_exchange", "id,num,exchange", new object[] { 3, 5, 2 });
            MainController.OpenUI("TipExplain", null, 12);
            Assert.Equal("Pay 5 for 2", World.Find<Text>("UI/Main/TipExplain/Content").text);
        }

        [Fact]
        public void BuySkillDialogPricesTheNextBuyAndBuysOnlyWithEnoughSpar()
        {
            // VIP 3 allows 2 buys (skillTimes) and one is already used, so 1 of 2 is left. The
            // next buy is the second, priced by the cost row with num 2 at 30, and 20 spar is
            // short of that. The max of 10 comes from maxHeroSkill.
            var world = Open("{\"uid\":1,\"vip\":3,\"spar\":20,\"buySkillTime\":1}");
            DataPort.BaseInit = new Base_init(JsonMapper.ToObject("{\"maxHeroSkill\":10}"));
            World.Rows("base_vip", "id,lv,skillTimes", new object[] { 4, 3, 2 });
            World.Rows("base_cost_get", "id,type,num,cost", new object[] { 1, 3, 2, 30 });
            int bought = 0;
            var vo = new TipBuySkillDialogVo { OnClickBuySkill = () => bought++ };
            MainController.OpenUI("TipBuySkillDialog", null, vo);
            Assert.Equal("Cost 30, max 10, left 1/2", World.Find<Text>("UI/Main/TipBuySkillDialog/Content").text);
            Assert.True(World.Find("UI/Main/TipBuySkillDialog/Buy").activeSelf);
            world.Run("click UI/Main/TipBuySkillDialog/Buy");
            // Without enough spar, the dialog closes and the TipGoto hint opens instead of a buy.
            Assert.Equal(0, bought);
            Assert.Equal("Need spar", Text("TipGoto/Info").text);
            Assert.Null(World.Find("UI/Main/TipBuySkillDialog"));
            DataPort.user.Load(JsonMapper.ToObject("{\"spar\":30}"));
            vo = new TipBuySkillDialogVo { OnClickBuySkill = () => bought++ };
            MainController.OpenUI("TipBuySkillDialog", null, vo);
            world.Run("click UI/Main/TipBuySkillDialog/Buy");
            Assert.Equal(1, bought);
            // At VIP 1 the dialog asks for VIP 2 and shows the Vip button instead of the price.
            DataPort.user.Load(JsonMapper.ToObject("{\"vip\":1}"));
            MainController.OpenUI("TipBuySkillDialog", null, vo);
            Assert.Equal("VIP 2 needed", World.Find<Text>("UI/Main/TipBuySkillDialog/Content").text);
            Assert.True(World.Find("UI/Main/TipBuySkillDialog/Vip").activeSelf);
        }

        [Fact]
        public void DrawInfoShowsAMountWithItsSkillAndValues()
        {
            var world = Open();
            World.Rows("base_skill", "id,info", new object[] { 77, "Charges ahead" });
            DataPort.pet.Load(JsonMapper.ToObject("[{\"pid\":1001,\"lv\":3}]"));
            var ride = new Base_ride { id = 5, name = "Wolf", info = "Fast", skillId = 77, property = "{\"hp\":100,\"attack\":8}" };
            MainController.OpenUI("TipDrawInfo", null, new Dictionary<string, object> { { "data", ride } });
            Assert.Equal(("Wolf", "Fast", "Charges ahead"), (World.Find<Text>("UI/Main/TipDrawInfo/Title").text, World.Find<Text>("UI/Main/TipDrawInfo/Info").text, World.Find<Text>("UI/Main/TipDrawInfo/SkillPanel/SkillInfo").text));
            Assert.StartsWith("HP:100\nAttack:8", World.Find<Text>("UI/Main/TipDrawInfo/Property/Text").text);
            Assert.Equal(12, World.Find("UI/Main/TipDrawInfo/Model").layer);
            world.Run("click UI/Main/TipDrawInfo/Close");
            Assert.Null(World.Find("UI/Main/TipDrawInfo"));
        }

        [Fact]
        public void LuckyDrawAwardsBuyAgainOnlyWithSparOrAFreeDraw()
        {
            var world = Open("{\"uid\":1,\"spar\":5}");
            var draws = new List<int>();
            var awards = new List<LuckyGameTipCellVo> { new LuckyGameTipCellVo { award = "i_1001:3" }, new LuckyGameTipCellVo { award = "i_1002:1" } };
            MainController.OpenUI("TipLuckyGameAwards", null, new Dictionary<string, object> { { "type", 1 }, { "data", awards }, { "OnClickAction", (Action<int>)draws.Add } });
            // Type 1 opens the ten-draw panel. With only 5 spar, confirming buys nothing.
            Assert.True(World.Find("UI/Main/TipLuckyGameAwards/Ten").activeSelf);
            Assert.Equal("1", World.Find<Text>("UI/Main/TipLuckyGameAwards/Ten/Cell1/Cell/Num").text);
            world.Run("wait 1.2", "click UI/Main/TipLuckyGameAwards/Confirm");
            Assert.Empty(draws);
            Assert.Equal("Not enough spar", Text("TipGoto/Info").text);
            // A free draw lets type 0 go through without spar. It passes 0 to the callback and
            // closes the tip.
            LuckyGameController.Instance.freeCount = 1;
            MainController.OpenUI("TipLuckyGameAwards", null, new Dictionary<string, object> { { "type", 0 }, { "data", awards }, { "OnClickAction", (Action<int>)draws.Add } });
            Assert.True(World.Find("UI/Main/TipLuckyGameAwards/One").activeSelf);
            world.Run("click UI/Main/TipLuckyGameAwards/Confirm");
            Assert.Equal(new[] { 0 }, draws);
            Assert.Null(World.Find("UI/Main/TipLuckyGameAwards"));
        }

        [Fact]
        public void EggAwardsAndLuckyExplainShowTheirContent()
        {
            new World("ui");
            World.Rows("base_item", "id,name", new object[] { 1001, "Potion" }, new object[] { 1002, "Stone" });
            World.Rows("base_explain", "id,eid,content", new object[] { 1, 11, "Top #num, cost #cost, at least #least" });
            MainController.OpenUI("TipEggGameAwards", null, "i_1001:1,i_1002:2");
            Assert.Equal(2, World.Find("UI/Main/TipEggGameAwards/Content/Awards").transform.childCount);
            Assert.Equal(220f, ((RectTransform)World.Find("UI/Main/TipEggGameAwards/Content").transform).sizeDelta.x);
            MainController.OpenUI("TipLuckyGameExplain", null, new Base_plan { time_s = 1700000000, time_e = 1700600000, property = "a#b#c#Gem#x:30,y:1" });
            // The property splits on #. The fourth field, "Gem", fills #num, and the x entry of
            // the fifth field fills #cost with 30.
            Assert.Equal("Top Gem, cost 30, at least 2000", World.Find<Text>("UI/Main/TipLuckyGameExplain/Info").text);
        }

        [Fact]
        public void DecomposeConfirmListsTheEquipmentPreviewsTheReturnAndRunsTheChosenCallback()
        {
            var world = Open();
            World.Rows("base_equip", "id,name,quality", new object[] { 501, "Blade", 2 });
            World.Rows("base_equip_lv", "id,quality,coin,coe,stone", new object[] { 1, 2, 100, 2, 5 });
            // Both dust items get an exp value, so the return can be paid out in them.
            Singleton.Instance.DBH.dbManager.dbManager.Execute("UPDATE base_item SET property='{\"exp\":10}' WHERE id=1016");
            Singleton.Instance.DBH.dbManager.dbManager.Execute("UPDATE base_item SET property='{\"exp\":5}' WHERE id=1012");
            DataPort.equip.Load(JsonMapper.ToObject("[{\"id\":31,\"eid\":501,\"lv\":3,\"energy\":20}]"));
            string seen = "";
            // A factory, so each opening gets its own cell data. The callbacks append, so cancel
            // then confirm gives "cancelconfirm".
            Func<TipForgeDecomposeConfirmVo> vo = () => new TipForgeDecomposeConfirmVo { data = new List<CommonCellData> { new CommonCellData(DataPort.equip.GetUserEquipList(0)[0], 0) }, OnConfirm = () => seen += "confirm", OnCancel = () => seen += "cancel" };
            MainController.OpenUI("TipForgeDecomposeConfirm", null, vo());
            Assert.Equal("gold:225, cristal:5, i_1016:1, i_1012:1", World.Find<Text>("UI/Main/TipForgeDecomposeConfirm/Reminder").text);
            Assert.Equal("0/0", World.Find<Text>("UI/Main/TipForgeDecomposeConfirm/Grid/Cell(Clone)/Select").text);
            world.Run("click UI/Main/TipForgeDecomposeConfirm/Cancel");
            Assert.Equal("cancel", seen);
            MainController.OpenUI("TipForgeDecomposeConfirm", null, vo());
            world.Run("click UI/Main/TipForgeDecomposeConfirm/Confirm");
            Assert.Equal("cancelconfirm", seen);
        }

        [Fact]
        public void FuncTrailerListsComingFunctionsAndShowsTheOneTapped()
        {
            var world = Open();
            World.Rows("base_language", "id,language", new object[] { 132, "Level #" }, new object[] { 133, "VIP #" });
            Language.Destroy();
            Language.Init();
            var funcs = new List<Base_openFunc> { new Base_openFunc { name2 = "Arena", lv = 10, info = "Fight players" }, new Base_openFunc { name2 = "Guild", vipLv = 2, info = "Join friends" } };
            TipFuncTrailer.Show(World.Find("UI/Front").transform, funcs);
            world.Run("wait 0.1");
            // Tapping the first cell leaves its text showing. The second cell sits 130 below.
            Assert.Equal("【Arena】\nLevel 10\n", Text("TipFuncTrailer(Clone)/Info1").text);
            world.Run("click UI/Front/TipFuncTrailer(Clone)/List/CellRes(Clone)");
            Assert.Equal("【Arena】\nLevel 10\n", Text("TipFuncTrailer(Clone)/Info1").text);
            var second = World.Find("UI/Front/TipFuncTrailer(Clone)/List").transform.GetChild(1);
            Assert.Equal(-130f, ((RectTransform)second).anchoredPosition.y);
            Assert.Equal("Guild", second.Find("Name").GetComponent<Text>().text);
            world.Run("click UI/Front/TipFuncTrailer(Clone)/List/" + second.name);
        }

        [Fact]
        public void OutsideHintAppearsAtOnceAndSlidesAwayAfterASecond()
        {
            var world = new World("ui");
            var hint = World.Find<OutsideTip>("Hint");
            Assert.Equal(Vector3.zero, hint.transform.localScale);
            // Appear shows the hint at full scale at once. DisAppear keeps it for about a second
            // before it shrinks and slides.
            hint.Appear();
            Assert.Equal(Vector3.one, hint.transform.localScale);
            hint.DisAppear();
            world.Run("wait 1.1");
            // Still full size at 1.1 s. By 1.4 s it is at zero scale, moved to x -45, with the
            // arrow faded out.
            Assert.Equal(Vector3.one, hint.transform.localScale);
            world.Run("wait 0.3");
            Assert.Equal(Vector3.zero, hint.transform.localScale);
            Assert.Equal(-45f, ((RectTransform)hint.transform).anchoredPosition.x, 1);
            Assert.Equal(0f, World.Find<Image>("Hint/Arrow").color.a, 2);
        }

        [Fact]
        public void TeachTipShowsTheLostHintOrTheAutoHint()
        {
            Open();
            var tip = World.Find<TeachTip>("Teach");
            // FirstLost shows the Lost node and language text 44048.
            tip.SetData(TeachTipType.FirstLost);
            Assert.True(World.Find("Teach/Lost").activeSelf);
            Assert.Equal("Try again", World.Find<Text>("Teach/Content/Text").text);
            tip.SetData(TeachTipType.Auto);
            Assert.True(World.Find("Teach/Bg").activeSelf);
            // Auto shows the background and moves the content to (45, 352).
            Assert.Equal(new Vector2(45, 352), ((RectTransform)World.Find("Teach/Content").transform).anchoredPosition);
        }
    }
}
