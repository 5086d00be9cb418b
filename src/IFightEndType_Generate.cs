using UnityEngine;
using Module.Log;
using Game.Event;
using Game.UI.New5;
using Module.stat;
using Module.Pattern;

/// <summary>
/// Result data for a normal fight end; win is an int, not a bool.
/// </summary>
public class  FightEndCommon: IFightEndType
{
    public int cid;
public int starNum;
public int getGold;
public int win;
}

public class  FightEndLadder: IFightEndType
{
}
