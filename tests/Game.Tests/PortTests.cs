using LitJson;
using Xunit;

namespace Game.Tests
{
    /// <summary>A login reply (Main.test) and the updates after it, through SocketController.before(), which hands each key to its port.</summary>
    public class PortTests
    {
        /// <summary>
        /// One reply touching every port; each test starts from it, loaded by the constructor.
        /// </summary>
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

        public PortTests()
        {
            new World();
            World.SampleRows();
            // Emptied before the login so that no port keeps data from an earlier test.
            DataPort.Reset();
            World.Rows("base_item", "id,name,info,type,property", new object[] { 2001, "Potion", "Heals", 3, "{\"num\":5}" });
            World.Rows("base_equip", "id,name,quality", new object[] { 501, "Sword", 2 });
            // The sword (quality 2) takes row 2, hence coin 100. The row is matched by quality,
            // not by lv 4 falling within row 1's levels 1–20.
            World.Rows("base_equip_lv", "id,quality,levelDown,levelMax,coin,coe", new object[] { 1, 1, 1, 20, 10, 1.5f }, new object[] { 2, 2, 21, 40, 100, 2f });
            SocketController.getInstance().isUpdateBlock = false;
            // The login reply must be accepted, or every test would start from empty ports.
            Assert.True(Before(Login));
        }

        static bool Before(string reply)
        {
            // Returns false for a reply carrying "err"; such a reply is not applied.
            return SocketController.getInstance().before(JsonMapper.ToObject(reply));
        }

        [Fact]
        public void LoginReplyFillsEachPortWithItsBaseRows()
        {
            Assert.Equal(10, DataPort.BaseInit.maxHeroSkill);
            Assert.Equal(1700000000, Singleton.Instance.curServerTime);
            Assert.Equal(new[] { 50, 30, 7 }, new[] { DataPort.user.data.spar, DataPort.user.data.food, DataPort.user.data.love });
            Assert.True(DataPort.user.GetUser().firstCall);
            Assert.Equal(12, DataPort.user.Role.lv);
            User_item potion = DataPort.item.GetUserBag(2001);
            Assert.Equal((3, "Potion"), (potion.num, potion.BaseItem.name));
            Assert.Equal(2, DataPort.gem.GetUserGemByGid(401).num);
            Assert.True(DataPort.dress.IsContainDressId(601));
            User_equip sword = DataPort.equip.GetUserEquipList(1)[0];
            Assert.Equal((31, 4, "Sword", 100f), (sword.id, sword.lv, sword.BaseEquip.name, sword.BaseEquipLv.coin));
            User_pet role = DataPort.pet.GetUserPetPID(1001);
            Assert.Equal(new[] { 12, 1, 2, 1 }, new[] { role.lv, role.position, role.grow, role.upgrade });
            // Comma lists are split into strings: "0,5,0,0,0,0"[1] is "5" and "0,-1,0"[1] is "-1".
            Assert.Equal(("5", "-1"), (role.rune[1], role.godGem[1]));
            Assert.Equal(1, DataPort.pet.GetUserPetPID(2003).positionMaid);
            Assert.Equal(1700003600, DataPort.ride.GetUserRideId(1).hatchTime);
            Assert.Equal(3, DataPort.rune.getUserRune(5).num);
            Assert.Equal("1,1,0", DataPort.copy.GetSection(1011).starMissionStatus);
            Assert.Equal(3, DataPort.copyAct.GetCopyNumBuyChapter(1).num);
            Assert.Equal(1, DataPort.missionDaily.GetAllUserMission()[0].status);
            User_sign sign = DataPort.sign.GetDataAll()[0];
            // "1,0,0" split gives "0" at index 1.
            Assert.Equal((1699574400, 1, "0"), (sign.weekTime, sign.daysSignNum, sign.daysStatus[1]));
            Assert.Equal("1,0,0", DataPort.starBox.GetUserStarBoxByCid(2, 1).openBox);
            Assert.Equal(1700007200, DataPort.maid.GetDataAll()[0].ET);
            Assert.Equal(40, DataPort.artifact.queueNotSort[0].soul);
            Assert.Equal("1,0,0", DataPort.artifact.userWish.free);
            Assert.Equal(6, DataPort.monsterC.userInfo.num);
            Assert.Equal(19, DataPort.activity.baseActivList[1].id);
            Assert.Equal("2", DataPort.activity.userActivityAction.status[0]);
            Assert.Equal(1700172800, DataPort.box.boxPointsShopTW.otime);
            Assert.Equal(3, DataPort.social.uSocial.rankid);
            Assert.Equal(120, DataPort.ladder.userLadder.rank);
            Assert.Equal("Blades", DataPort.guild.userGuild.name);
            // The player's own entry (uid 100001, duty 5), not the first in the list.
            Assert.Equal(5, DataPort.guild.GetMyMember().duty);
            Assert.Equal(12, DataPort.chest.userChest.num);
            Assert.Equal("1,0", DataPort.newRank.userNewRank.status);
        }

        [Fact]
        public void LaterRepliesChangeOnlyWhatTheyNameAndALogoutClearsAll()
        {
            // Spar given as the string "45" still reads as 45; gift, which is not named, stays at
            // 4.
            Assert.True(Before("{\"updateUser\": {\"vip\": 3, \"spar\": \"45\"}, \"updateEquips\": [{\"id\": 32, \"position\": 1}]}"));
            Assert.Equal(new[] { 3, 45, 4 }, new[] { DataPort.user.data.vip, DataPort.user.data.spar, DataPort.user.data.gift });
            // Equip 32 joins equip 31 in position 1, leaving position 0 empty.
            Assert.Equal(2, DataPort.equip.GetUserEquipList(1).Count);
            Assert.Empty(DataPort.equip.GetUserEquipList(0));
            // Mission 10 is deleted and 11 updated, leaving only 11.
            Assert.True(Before("{\"updateMission\": [{\"mid\": 11, \"status\": 1, \"isReceive\": true}], \"delectMissions\": 10}"));
            User_mission next = Assert.Single(DataPort.mission.GetAllUserMission());
            Assert.True(next.mid == 11 && next.isReceive && next.status == 1);
            // A reply with "err" is rejected whole: vip stays 3, not 9.
            Assert.False(Before("{\"err\": \"no\", \"user\": {\"vip\": 9}}"));
            Assert.Equal(3, DataPort.user.data.vip);
            // Reset drops the user data and the base init.
            DataPort.Reset();
            Assert.Null(DataPort.user.data);
            Assert.Null(DataPort.BaseInit);
        }
    }
}
