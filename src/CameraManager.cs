using UnityEngine;

public class CameraManager : BaseISingleton<CameraManager>
{
}
