/*
 * Holds shared game constants: item id tables as arrays ordered low to high, single item ids,
 * numeric currency ids with matching lowercase string keys, explain-table ids and a quality color
 * table. IndexOfID is the only logic here, giving an id's position within one of these arrays,
 * such as a bottle's tier within ITEM_EXP_BOTTLE.
 */
using UnityEngine;

public class BaseIDSet {

    /// <summary>
    /// 经验药水【id】低到高
    /// </summary>
    public static int[] ITEM_EXP_BOTTLE = new int[] {
		1000,1001,1002,1003,1004
	};

    /// <summary>
    /// 装备火晶碎片【id】低到高
    /// </summary>
    public static int[] ITEM_EQUIP_REFINE_DUST = new int[] {
		1012,1013,1014,1015,1016
	};

    /// <summary>
    /// 幸运纸【id】低到高
    /// </summary>
    public static int[] ITEM_LUCKY_PAPER = new int[] {
		1017,1018,1019,1020,1021
	};

    /// <summary>
    /// 闯塔飞升石【id】低到高
    /// </summary>
    public static int[] ITEM_RASIE_STONE = new int[] {
		1051,1052,1053,1054,1055,1061,1062,1063,1071,1072
	};

    /// <summary>
    /// 装备拆炼珠【id】低到高
    /// </summary>
    public static int[] ITEM_EQUIP_BALL = new int[] {
		1121,1122,1123,1124,1125,1126,1211,1212,1213,1214,1215,1216
	};
        /// <summary>
        /// The id 1001 also appears in ITEM_EXP_BOTTLE, so an id alone does not tell which of these
        /// tables it came from.
        /// </summary>
        public static int[] MAIN_ROLE = new int[] { 1001, 3000 };


		public const int ITEM_SKILL_SCROLL = 1022;//技能卷轴

		public const int ITEM_HERO_STONE = 1010;

		public const int ITEM_RIDE_STONE = 1011;


		public const int ITEM_RENAME_CARD = 1044;//改名卡



        ///ITEMS---------
        //1、金币
        public const int ITEM_GOLD = 1;
        //2、晶币
        public const int ITEM_SPAR = 2;
        //3、荣誉
        public const int ITEM_HONOR = 3;
        //4、经验
        public const int ITEM_EXP = 4;
        //5、行动力
        public const int ITEM_ACTION = 5;
        //6、闯塔勋章
        public const int ITEM_BADGE = 6;
        //7、改造币
        public const int ITEM_CONSTITUTE_COIN = 7;
        //8、改造贡献
        public const int ITEM_CONSTITUTE_DEVOTE = 8;
        //9、水晶
        public const int ITEM_CRISTAL = 9;
        //10、礼券
        public const int ITEM_GIFT = 10;
        //11、粮草
        public const int ITEM_FOOD = 11;
        //12、活力
        public const int ITEM_LIVELY = 12;
        //13、皇家魅力
        public const int ITEM_FLOWER = 13;
        //14、社交点
        public const int ITEM_SOCIAL = 14;
        //15、宠物结婚经验
        public const int ITEM_GEXP = 15;
        //16、谰币
        public const int ITEM_STRENGTH = 16;
        //17、宠物结婚进度
        public const int ITEM_LOVE = 17;
        //18、奖励心意
        public const int ITEM_MOF = 18;
        //20、探宝积分
        public const int ITEM_POINT = 20;
        //19、牧场魅力
        public const int ITEM_FLOCK = 19;
        //21、大水泵积分
        public const int ITEM_PUMPSCORE = 21;
        //二级
        public const int ITEM_POOL_20 = 17002;
        //一级
        public const int ITEM_POOL_100 = 17001;
        
        //A卡
        public const int ITEM_CardTicketA = 1218;
        //B卡
        public const int ITEM_CardTicketB = 1219;

        /// <summary>
               /// 遗忘符文的说明表
               /// </summary>
        public const int EXPLAIN_ID_FORGET_RULE = 1;
        /// <summary>
        /// 熔炼符文的说明表
        /// </summary>
        public const int EXPLAIN_ID_FORGE_RULE = 2;

        /// <summary>
        /// No code here pairs a key with its ITEM_ id, and the two lists differ in order near the
        /// end (flock comes before point here, and CHAR_POOL has no single ITEM_ partner), so the
        /// pairing cannot be taken from position.
        /// </summary>
        public const string CHAR_GOLD = "gold";
        public const string CHAR_SPAR = "spar";
        public const string CHAR_HONOR = "honor";
        public const string CHAR_EXP = "exp";
        public const string CHAR_ACTION = "action";
        public const string CHAR_BADGE = "badge";
        public const string CHAR_CONS_COIN = "consCoin";
        public const string CHAR_DEVOTE = "devote";
        public const string CHAR_CRISTAL = "cristal";
        public const string CHAR_GIFT = "gift";
        public const string CHAR_FOOD = "food";
        public const string CHAR_LIVELY = "lively";
        public const string CHAR_FLOWER = "flower";
        public const string CHAR_SOCIAL = "social";
        public const string CHAR_GEXP = "gexp";
        public const string CHAR_STRENGTH = "strength";
        public const string CHAR_LOVE = "love";
        public const string CHAR_MOF = "mof";
        public const string CHAR_FLOCK = "flock";
        public const string CHAR_POOL = "pool";
        public const string CHAR_POINT = "point";
        public const string CHAR_PUMPSCORE = "pumpScore";
        

	/// <summary>
	/// Quality color strings indexed by quality number: slot 0 is empty so a quality value indexes
	/// directly, and the seven slots cover 0 to 6, so a quality above 6 throws
	/// IndexOutOfRangeException.
	/// </summary>
	static string [] _COLOR = {
		"","b3ff65","86dbff","ff90fb","ffaa45","ff4f4f","E87A7A"
	};
	/// <summary>
	/// 颜色取值 1=白 2=绿 3=蓝 4=紫 5=橙 6=红
	/// </summary>
	/// <value>The color.</value>
	public static string[] COLOR
	{
		// Returns the same array instance each time, so a caller that writes an element changes
		// that color for every later reader.
		get { return _COLOR; }
	}

    /// <summary>
    /// 在ids中查找id的位置(0开始)
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static int IndexOfID(int[] ids, int id)
    {
        // Linear scan for the first slot equal to id; when nothing matches, the loop runs off the
        // end and the result is ids.Length, not -1. With ITEM_LUCKY_PAPER, id 1019 gives 2 and id
        // 999 gives 5, so callers must compare the result with ids.Length before indexing. A null
        // ids throws NullReferenceException.
        int index = 0;
        for (; index < ids.Length; index++)
        {
            if (ids[index] == id)
                break;
        }
        return index;
    }
}
