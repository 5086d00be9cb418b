using UnityEngine;

/// <summary>
/// The fight camera: the kind of shot it takes and of whom, and the left and right bounds it keeps
/// within. Nothing is drawn: it keeps what its callers set.
/// </summary>
public class CameraManager : BaseISingleton<CameraManager>
{
    public float borderLeft { get; private set; }
    public float borderRight { get; private set; }
    public CameraType type { get; private set; }
    public RoleBase target { get; private set; }
    CameraType typeBeforeBreak;

    /// <summary>
    /// The camera keeps the player's controlled role in view; the other roles may leave it.
    /// </summary>
    public static bool RoleCanLockInCamera(bool isRole, bool controlRole)
    {
        return isRole && controlRole;
    }

    public void SetBorder(float left, float right)
    {
        borderLeft = left;
        borderRight = right;
    }

    public void SetCamera(CameraType cameraType, RoleBase r)
    {
        if (cameraType == CameraType.ArmorBreak)
        {
            typeBeforeBreak = type;
        }
        type = cameraType;
        target = r;
    }

    /// <summary>
    /// Back to the shot taken before the armour break.
    /// </summary>
    public void EndArmorBreak()
    {
        type = typeBeforeBreak;
        target = null;
    }
}
