/*
 * Fight end result types: a common result and a ladder result.
 */
using UnityEngine;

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
