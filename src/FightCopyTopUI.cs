using UnityEngine;

public class FightCopyTopUI : BaseISingleton<FightCopyTopUI>
{
}
