/// <summary>
/// A fight of a copy (a stage): which copy (data: User_copy, or User_copyActivity when isAct),
/// its name, the next one, and the star missions already passed.
/// </summary>
public class FightStartCommon : FightStartPve
{
    public int id;
    public string name;
    public int nextPass;
    public int ft;
    public bool isAct;
    public object data;
    public string pauseTitle;
    public string lastPassMission;

    public FightStartCommon()
    {
        type = FightStartTypeEnum.Common;
    }

    public void SetLastPassMission(string status)
    {
        lastPassMission = status;
    }
}
