/// <summary>
/// Fight settings: a start wait of 1.5 seconds and mutable round counters starting at round 1 of 4.
/// The string constants serve as state names and asset bundle keys.
/// </summary>
public class Fight_Const
    {
        public  const float startWait = 1.5f;
        public static int CurrentRound = 1;
        public static int TotalRound = 4;
            public const string FightSTAND = "Stand";
            public const string FightStart = "start";
            public const string FightWin = "win";
            public const string FightEnmeny = "enmey";
            public const string FightAssetBundleKey = "FightAssetBundleKey";
            public const string FightUnDestroyAssetBundleKey = "FightUnDestroyAssetBundleKey";
    }
