using UnityEngine;

public class FixedMirrorManager : BaseISingleton<FixedMirrorManager>
{
}
