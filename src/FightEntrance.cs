using Battle;
using UnityEngine;

/// <summary>
/// The battle scene's entrance: the role the player controls, the camera and the fight UI, where the
/// roles come in, and the fight's answers to its roles and waves.
/// </summary>
public class FightEntrance : MonoBehaviour
{
    public static RoleBase MainPlayer;

    public CameraManager cameraManager;
    public FightUI fightUI;
    [SerializeField] ParticleSystem aoBtnEff;

    /// <summary>
    /// The x where friendly units come in, and the ground's y.
    /// </summary>
    public float PositionX;
    public float bottonY;

    /// <summary>
    /// The heights enemies come in at, in turn; enemyYindex is the next one.
    /// </summary>
    public float[] enemyYArray;
    public int enemyYindex;

    /// <summary>
    /// A role starts a skill: its start tip plays.
    /// </summary>
    public void OnSkill(RoleBase r)
    {
        BaseISingleton<InGameManager>.I.ShowSkillEffect(r);
    }

    /// <summary>
    /// The boss's hp changed: its bar shows it.
    /// </summary>
    public void OnHurt(RoleBase r)
    {
        BaseISingleton<BossInfo>.I.ViewHp(r.Data.hp);
    }

    /// <summary>
    /// The last wave is over: on to the next fight of the chain, or the fight is won.
    /// </summary>
    public void WaveEnd()
    {
        if (GameInfo.isHaveNextFight)
        {
            GameInfo.ReFightNext();
        }
        else
        {
            GameInfo.isWin = true;
        }
    }

    /// <summary>
    /// The enemies of a wave's part are in: a teaching fight hears of it.
    /// </summary>
    public void EnemyAppearEndInWave()
    {
        FightTeachManager.OnTarget(FightTeachType.EndInitEnemy);
    }

    /// <summary>
    /// The effect on the special-move button plays.
    /// </summary>
    public void AoBtnEff()
    {
        aoBtnEff.Play(true);
    }
}
