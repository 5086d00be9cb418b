using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    public class TableRowTests
    {
        /// <summary>
        /// Reads the first row matching a condition such as "id=1" into a new T.
        /// </summary>
        static T First<T>(string table, string where) where T : new()
        {
            return Singleton.Instance.DBH.SelectFirstDB<T>(table, where);
        }

        [Fact]
        public void SkillRowsParseTheirHurtsBuffsRangeAndProperty()
        {
            new World();
            World.Rows("base_skill", "id,hurts,buffIds,distance,property", new object[] { 1, "30,30,40", "5,6", 0, "{\"atk\":3}" }, new object[] { 2, "10", "7", 4.5f, "{}" });
            var skill = First<Base_skill>("base_skill", "id=1");
            // The total stays 0 until the hurt list is first read. Reading it fills the total: 30
            // + 30 + 40 = 100.
            Assert.Equal(0, skill.hurtTotal);
            Assert.Equal(new[] { 30, 30, 40 }, skill.listHurts);
            Assert.Equal(100, skill.hurtTotal);
            Assert.Equal(new[] { 5, 6 }, skill.listBuffs);
            // A distance of 0 reads as unlimited range. A non-zero value such as 4.5 is kept as it
            // is.
            Assert.Equal(float.PositiveInfinity, skill.distanceAtk);
            Assert.Equal(3, (int)skill.PropertyJson["atk"]);
            Assert.Equal(4.5f, First<Base_skill>("base_skill", "id=2").distanceAtk);
        }

        [Fact]
        public void BuffRowsTakeNameStateAndSteelFromTheirType()
        {
            new World();
            World.Rows("base_skill_bufftype", "id,name,isSteel,state", new object[] { 3, "Stun", 1, 2 });
            World.Rows("base_skill_buff", "id,type", new object[] { 10, 3 });
            var buff = First<Base_skill_buff>("base_skill_buff", "id=10");
            // name, the steel flag and state come from the bufftype row whose id is the buff's
            // type, 3.
            Assert.Equal("Stun", buff.name);
            Assert.True(buff.isSteel);
            Assert.Equal(2, buff.state);
        }

        [Fact]
        public void RideRowsParseTheirPropertiesAndGroupsCollectTheirRides()
        {
            new World();
            DataPort.ride.Destroy();
            World.Rows("base_ride", "id,groupId,property,propertyUp", new object[] { 1, 7, "{\"hp\":100}", "" }, new object[] { 2, 7, "", "{\"hp\":5}" }, new object[] { 3, 8, "", "" });
            World.Rows("base_ride_group", "id,sort", new object[] { 7, 1 });
            var ride = First<Base_ride>("base_ride", "id=1");
            Assert.Equal(100, (int)ride.PropertyData["hp"]);
            // An empty property string gives null, not an empty object.
            Assert.Null(ride.PropertyDataUp);
            Assert.Equal(5, (int)First<Base_ride>("base_ride", "id=2").PropertyDataUp["hp"]);
            var group = First<Base_ride_group>("base_ride_group", "id=7");
            // Only rides whose groupId is 7 are collected. Ride 3 belongs to group 8.
            Assert.Equal(new[] { 1, 2 }, group.Rides.ConvertAll(r => r.id));
        }

        [Fact]
        public void RuneUpgradeAndSciencePersonRowsSplitTheirLists()
        {
            new World();
            World.Rows("base_runeUpgrade", "id,runeNum,gradeRune", new object[] { 1, "2,3", "1_24011,1_24012" });
            World.Rows("base_science_person_lv", "id,property,property2", new object[] { 1, "a|b|c", "x|y" });
            var rune = First<Base_runeUpgrade>("base_runeUpgrade", "id=1");
            Assert.Equal(new List<int> { 2, 3 }, rune.runeNumList);
            // Each "1_24011" entry keeps only the number after the underscore.
            Assert.Equal(new List<int> { 24011, 24012 }, rune.runeIdList);
            var lv = First<Base_science_person_lv>("base_science_person_lv", "id=1");
            // The second argument picks the column: 0 for property, 1 for property2. An unknown
            // column such as 9 reads property, and an index past the end of the list gives "".
            Assert.Equal("b", lv.propertyData(1));
            Assert.Equal("y", lv.propertyData(1, 1));
            Assert.Equal("a", lv.propertyData(0, 9));
            Assert.Equal("", lv.propertyData(2, 1));
        }

        [Fact]
        public void IdSetsFindTheIndexOfAnIdOrTheirLength()
        {
            Assert.Equal(2, BaseIDSet.IndexOfID(BaseIDSet.ITEM_EXP_BOTTLE, 1002));
            // An id that is not in the set gives the set's length, not -1.
            Assert.Equal(BaseIDSet.ITEM_EXP_BOTTLE.Length, BaseIDSet.IndexOfID(BaseIDSet.ITEM_EXP_BOTTLE, 7));
        }
    }
}
