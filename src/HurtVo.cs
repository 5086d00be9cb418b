/*
 * Fields describing the result of one hit.
 */
using Battle.Enum;

public class HurtVo
{
    public string name = "";
    public bool miss;
    public bool destroy;
    public bool crit;
    public int hurt;
    public int anger;
    public int hitRecover;
    public HitType hitType;
}
