using UnityEngine;

public class DelayActionManager : BaseISingleton<DelayActionManager>
{
}
