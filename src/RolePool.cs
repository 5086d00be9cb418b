using UnityEngine;

public class RolePool : BaseISingleton<RolePool>
{
}
