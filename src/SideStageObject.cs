/*
 * Holds one side's roles, buildings and traps. All is a cached list of roles then buildings, and
 * traps are not part of it. Each change marks the cache dirty, and the next read of All or
 * UpdateData rebuilds it. Callers hold the same list instance, and a rebuild changes it in place.
 */
using System.Collections.Generic;

public class SideStageObject
{
    private List<RoleBase> roleList = new List<RoleBase>();
    private List<RoleBase> buildingList = new List<RoleBase>();
    private List<RoleBase> trapList = new List<RoleBase>();
    private Dictionary<int, RoleBase> beforeChangeList = new Dictionary<int, RoleBase>();

    public List<RoleBase> BuildingList
    {
        get
        {
            return buildingList;
        }
        
    }
    public List<RoleBase> TrapList
    {
        get
        {
            return trapList;
        }
        
    }

    public List<RoleBase> RoleList
    {
        get
        {
            return roleList;
        }
        
    }

    /// <summary>
    /// A shared cache list; it is rebuilt in place rather than replaced.
    /// </summary>
    List<RoleBase> all = new List<RoleBase>();
    bool _change = true;
    public List<RoleBase> All
    {
        get {
            if (_change)
            {
                _change = false;
                all.Clear();
                all.AddRange(RoleList);
                all.AddRange(BuildingList);
            }

            return all;
        }
    }

    public void AddRole(RoleBase iAIRole)
    {
        // Duplicates are skipped for roles only; buildings and traps can be added twice.
        if (!RoleList.Contains(iAIRole))
        {
            RoleList.Add(iAIRole);
        }
        _change = true;
    }

    public void AddBuilding(RoleBase iAIRole)
    {
        BuildingList.Add(iAIRole);
        _change = true;
    }

    public void AddTrap(RoleBase iAIRole)
    {
        TrapList.Add(iAIRole);
        _change = true;
    }

    public void Remove(RoleBase iAIRole)
    {
        // Traps are not removed here, and Clear also leaves them in place.
        BuildingList.Remove(iAIRole);
        RoleList.Remove(iAIRole);
        _change = true;
    }

    public void Clear()
    {
        BuildingList.Clear();
        RoleList.Clear();
        _change = true;
        // Rebuilds at once, so All is empty right after Clear.
        UpdateData();
    }
    public void UpdateData()
    {
        if (_change)
        {
            _change = false;
            all.Clear();
            all.AddRange(RoleList);
            all.AddRange(BuildingList);
        }
    }
}
