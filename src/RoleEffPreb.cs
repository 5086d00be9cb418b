using UnityEngine;

public class RoleEffPreb : BaseISingleton<RoleEffPreb>
{
}
