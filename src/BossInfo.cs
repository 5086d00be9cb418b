using UnityEngine;

public class BossInfo : BaseISingleton<BossInfo>
{
}
