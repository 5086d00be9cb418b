using UnityEngine;

public class DefalutBg : BaseISingleton<DefalutBg>
{
}
