using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Each port's Load on a login reply (Main.test), one key per port, as SocketController.before() hands them on.</summary>
    public class PortTests
    {
        const string Login = """
            {
                "serverTime": 1700000000,
                "baseInit": { "actionMax": 120, "renewActionTime": 300, "gainSoulSpeed": 60, "maxHeroSkill": 10 },
                "user": { "uid": 100001, "name": "Hero", "lv": 12, "vip": 2, "spar": 50, "gold": 900, "food": 30, "gift": 4, "love": 7,
                    "roleId": 1001, "buySkillTime": 1, "teachID": 3, "town": 1, "firstCall": true },
                "user_pet": [ { "pid": 1001, "lv": 12, "position": 1, "grow": 2, "upgrade": 1, "rune": "0,5,0,0,0,0", "godGem": "0,-1,0" },
                    { "pid": 2003, "lv": 5, "positionMaid": 1, "card": 8 } ],
                "user_ride": [ { "rid": 1, "lv": 2, "hatchTime": 1700003600 } ],
                "user_rune": [ { "rid": 5, "num": 3 } ],
                "user_item": [ { "iid": 2001, "num": 3 } ],
                "user_gem": [ { "gid": 401, "num": 2 } ],
                "user_equip": [ { "id": 31, "eid": 501, "lv": 4, "rank": 1, "energy": 20, "position": 1 }, { "id": 32, "eid": 501, "lv": 1 } ],
                "user_dress": [ { "did": 601 } ],
                "user_copy": [ { "id": 1011, "chapter": 1, "starMissionStatus": "1,1,0" } ],
                "user_copyActivity": [ { "id": 2011, "starMissionStatus": "0,0,0" } ],
                "user_copyActNum": [ { "chapter": 1, "num": 3 } ],
                "user_mission": [ { "mid": 10, "status": 1, "progress": 5, "isReceive": false }, { "mid": 11, "status": 0, "progress": 0 } ],
                "user_mission_daily": [ { "mid": 20, "status": 1 } ],
                "user_sign": [ { "daysStatus": "1,0,0", "weekStatus": "0,0", "daysTime": 1699920000, "weekTime": 1699574400, "daysSignNum": 1, "weekSignNum": 0 } ],
                "user_star_box": [ { "cid": 2, "copyType": 1, "openBox": "1,0,0" } ],
                "user_maid": [ { "mid": 1, "lv": 1, "ET": 1700007200, "goldlv": 1 } ],
                "user_artifact": [ { "aid": 1, "lv": 3, "slv": 2, "soul": 40 } ],
                "user_artifact_wish": { "free": "1,0,0" },
                "user_monster_info": { "num": 6 },
                "base_activity": [ { "id": 18 }, { "id": 19 } ],
                "user_activity_action": { "status": "2,0" },
                "user_box_points_shop": { "rpid": "1,2", "rtime": 1700086400, "opid": "3", "otime": 1700172800 },
                "user_social": { "rankid": 3, "isGet": false },
                "user_ladder": { "count": 5, "rank": 120 },
                "user_guild": { "name": "Blades" },
                "user_guild_member": [ { "uid": 100002, "gid": 7, "duty": 1 }, { "uid": 100001, "gid": 7, "duty": 5 } ],
                "user_chest": { "num": 12 },
                "user_newRank": { "status": "1,0" }
            }
            """;

        static readonly JsonData Reply = JsonMapper.ToObject(Login);

        public PortTests()
        {
            new World();
            DataPort.Reset();
        }

        [Fact]
        public void UserAndSettingsFillFromTheReplyAndUpdatesKeepTheRest()
        {
            DataPort.BaseInit = new Base_init(Reply["baseInit"]);
            DataPort.user.Load(Reply["user"]);
            DataPort.pet.Load(Reply["user_pet"]);
            Assert.Equal(10, DataPort.BaseInit.maxHeroSkill);
            Assert.Equal(120, DataPort.BaseInit.actionMax);
            Assert.Equal(60, DataPort.BaseInit.gainSoulSpeed);
            User u = DataPort.user.GetUser();
            Assert.Equal(100001, u.uid);
            Assert.Equal(50, u.spar);
            Assert.Equal(1, u.buySkillTime);
            Assert.True(u.firstCall);
            Assert.Equal(30, DataPort.user.data.food);
            Assert.Equal(7, DataPort.user.data.love);
            Assert.Equal(12, DataPort.user.Role.lv);
            DataPort.user.Load(JsonMapper.ToObject("{\"vip\": 3, \"spar\": \"45\"}"));
            Assert.Equal(3, u.vip);
            Assert.Equal(45, u.spar);
            Assert.Equal(4, u.gift);
            DataPort.user.CreateTextUID();
            Assert.Equal("100001", GameObject.Find("TextUID").GetComponent<Text>().text);
            DataPort.Reset();
            Assert.Null(DataPort.user.data);
            Assert.Null(DataPort.BaseInit);
        }

        [Fact]
        public void BagPortsFillItemsGemsEquipmentAndDressesWithTheirBaseRows()
        {
            World.Rows("base_item", "id,name,info,type", new object[] { 2001, "Potion", "Heals", 3 });
            World.Rows("base_equip", "id,name,quality", new object[] { 501, "Sword", 2 });
            World.Rows("base_equip_lv", "id,quality,levelDown,levelMax,coin,coe", new object[] { 1, 1, 1, 20, 10, 1.5f }, new object[] { 2, 2, 21, 40, 100, 2f });
            World.Rows("base_vip", "id,lv,skillTimes", new object[] { 1, 2, 5 });
            DataPort.item.Load(Reply["user_item"]);
            DataPort.gem.Load(Reply["user_gem"]);
            DataPort.equip.Load(Reply["user_equip"]);
            DataPort.dress.Load(Reply["user_dress"]);
            User_item potion = DataPort.item.GetUserBag(2001);
            Assert.Equal(3, potion.num);
            Assert.Equal("Potion", potion.BaseItem.name);
            Assert.Equal(3, potion.BaseItem.type);
            Assert.Null(DataPort.item.GetUserBag(2002));
            Assert.Equal(2, DataPort.gem.GetUserGemByGid(401).num);
            Assert.True(DataPort.dress.IsContainDressId(601));
            Assert.False(DataPort.dress.IsContainDressId(602));
            User_equip sword = DataPort.equip.GetUserEquipList(1)[0];
            Assert.Equal(31, sword.id);
            Assert.Equal(new[] { 4, 1, 20 }, new[] { sword.lv, sword.rank, sword.energy });
            Assert.Equal("Sword", sword.BaseEquip.name);
            Assert.Equal(100f, sword.BaseEquipLv.coin);
            Assert.Equal(2, DataPort.equip.ListBaseEquipLv.Count);
            Assert.Equal(5, DataPort.vip.SelectFirstBase(2).skillTimes);
            DataPort.equip.Load(JsonMapper.ToObject("[{\"id\": 32, \"position\": 1}]"));
            Assert.Equal(2, DataPort.equip.GetUserEquipList(1).Count);
            Assert.Empty(DataPort.equip.GetUserEquipList(0));
        }

        [Fact]
        public void HeroPortsFillPetsRidesAndRunesAndQueueKeywordsOnce()
        {
            DataPort.user.Load(Reply["user"]);
            DataPort.pet.Load(Reply["user_pet"]);
            DataPort.ride.Load(Reply["user_ride"]);
            DataPort.rune.Load(Reply["user_rune"]);
            User_pet role = DataPort.pet.GetUserPetPID(1001);
            Assert.Equal(new[] { 12, 1, 2, 1 }, new[] { role.lv, role.position, role.grow, role.upgrade });
            Assert.Equal("5", role.rune[1]);
            Assert.Equal("-1", role.godGem[1]);
            Assert.Equal(8, DataPort.pet.GetUserPetPID(2003).card);
            Assert.Equal(1, DataPort.pet.GetAllUserPet()[1].positionMaid);
            Assert.Equal(1700003600, DataPort.ride.GetUserRideId(1).hatchTime);
            Assert.Equal(3, DataPort.rune.getUserRune(5).num);
            DataPort.pet.AddKeyWord("equip");
            DataPort.pet.AddKeyWord("ride");
            DataPort.pet.AddKeyWord("equip");
            Assert.Equal(new[] { "equip", "ride" }, DataPort.pet.UpdateKeyWord);
            DataPort.pet.KeyWordClear();
            Assert.Empty(DataPort.pet.UpdateKeyWord);
        }

        [Fact]
        public void CopyMissionAndSignPortsFillTheirRows()
        {
            DataPort.copy.Load(Reply["user_copy"]);
            DataPort.copyAct.Load(Reply["user_copyActivity"]);
            DataPort.copyAct.LoadNum(Reply["user_copyActNum"]);
            DataPort.mission.Load(Reply["user_mission"]);
            DataPort.missionDaily.Load(Reply["user_mission_daily"]);
            DataPort.sign.Load(Reply["user_sign"]);
            DataPort.starBox.Load(Reply["user_star_box"]);
            Assert.Equal(1, DataPort.copy.GetSection(1011).chapter);
            Assert.Equal("1,1,0", DataPort.copy.GetSection(1011).starMissionStatus);
            Assert.Equal("0,0,0", DataPort.copyAct.GetSection(2011).starMissionStatus);
            Assert.Equal(3, DataPort.copyAct.GetCopyNumBuyChapter(1).num);
            User_mission first = DataPort.mission.GetAllUserMission()[0];
            Assert.Equal(new[] { 10, 1, 5 }, new[] { first.mid, first.status, first.progress });
            Assert.False(first.isReceive);
            DataPort.mission.Load(JsonMapper.ToObject("[{\"mid\": 11, \"status\": 1, \"isReceive\": true}]"));
            DataPort.mission.RemoveUserMission(10);
            User_mission next = Assert.Single(DataPort.mission.GetAllUserMission());
            Assert.True(next.isReceive && next.status == 1);
            Assert.Equal(1, DataPort.missionDaily.GetAllUserMission()[0].status);
            User_sign sign = DataPort.sign.GetDataAll()[0];
            Assert.Equal(new[] { "1", "0", "0" }, sign.daysStatus);
            Assert.Equal(2, sign.weekStatus.Length);
            Assert.Equal(1699574400, sign.weekTime);
            Assert.Equal(1, sign.daysSignNum);
            Assert.Equal("1,0,0", DataPort.starBox.GetUserStarBoxByCid(2, 1).openBox);
        }

        [Fact]
        public void RecordPortsFillMaidsArtifactsActivitiesAndTheGuild()
        {
            DataPort.user.Load(Reply["user"]);
            DataPort.maid.Load(Reply["user_maid"]);
            DataPort.artifact.Load(Reply["user_artifact"]);
            DataPort.artifact.LoadUserArtifactWish(Reply["user_artifact_wish"]);
            DataPort.monsterC.LoadUserInfo(Reply["user_monster_info"]);
            DataPort.activity.LoadBaseList(Reply["base_activity"]);
            DataPort.activity.LoadUserActivityAction(Reply["user_activity_action"]);
            DataPort.box.LoadPointsShopTW(Reply["user_box_points_shop"]);
            DataPort.social.LoadUserSocial(Reply["user_social"]);
            DataPort.ladder.Load(Reply["user_ladder"]);
            DataPort.guild.LoadUserGuild(Reply["user_guild"]);
            DataPort.guild.LoadUserMember(Reply["user_guild_member"]);
            DataPort.chest.LoadUserChest(Reply["user_chest"]);
            DataPort.newRank.Load(Reply["user_newRank"]);
            User_maid maid = DataPort.maid.GetDataAll()[0];
            Assert.Equal(new[] { 1, 1, 1700007200, 1 }, new[] { maid.mid, maid.lv, maid.ET, maid.goldlv });
            User_artifact artifact = DataPort.artifact.queueNotSort[0];
            Assert.Equal(new[] { 1, 3, 2, 40 }, new[] { artifact.aid, artifact.lv, artifact.slv, artifact.soul });
            Assert.Equal("1,0,0", DataPort.artifact.userWish.free);
            Assert.Equal(6, DataPort.monsterC.userInfo.num);
            Assert.Equal(19, DataPort.activity.baseActivList[1].id);
            Assert.Equal("2", DataPort.activity.userActivityAction.status[0]);
            Assert.Equal("1,2", DataPort.box.boxPointsShopTW.rpid);
            Assert.Equal(1700172800, DataPort.box.boxPointsShopTW.otime);
            Assert.Equal(3, DataPort.social.uSocial.rankid);
            Assert.False(DataPort.social.uSocial.isGet);
            Assert.Equal(120, DataPort.ladder.userLadder.rank);
            Assert.Equal(5, DataPort.ladder.userLadder.count);
            Assert.Equal("Blades", DataPort.guild.userGuild.name);
            Assert.Equal(5, DataPort.guild.GetMyMember().duty);
            Assert.Equal(7, DataPort.guild.GetMyMember().gid);
            Assert.Equal(12, DataPort.chest.userChest.num);
            Assert.Equal("1,0", DataPort.newRank.userNewRank.status);
            DataPort.guild.LoadOutGuild(null);
            Assert.Null(DataPort.guild.userGuild);
            Assert.Null(DataPort.guild.GetMyMember());
        }
    }
}
