/*
 * Launches a test battle from inspector settings. DemoInitVo rows describe each role and enemy.
 * SetData can overwrite those settings from TextData. Init marks the fight as a demo and fills the
 * skill lists. It builds the wave JSON from the enemy rows when none is given and picks a common
 * or tower fight start. It then turns each role row into a User_pet with stat overrides and loads
 * the battle scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DemoInitVo
{
    public int id;
    public int grow = 1;
    /// <summary>
    /// -1 means keep the pet's own value for hp, atk, defW and defM; a grow of 0 skips the growth
    /// lookup.
    /// </summary>
    public float hp = -1;
    public float atk = -1;
    public float defW = -1;
    public float defM = -1;

    /// <summary>
    /// 0 is written into the wave JSON as recR 1; any other value is written as is.
    /// </summary>
    public int hitRecover = 0;

    public DemoInitVo()
    {
        grow = 1;
        hp = -1;
        atk = -1;
        defW = -1;
        defM = -1;
        hitRecover = 0;
    }
}

[Serializable]
public class DemoSkillVo
{
    public float dis;
    public float cd;
}

public class DemoInit : MonoBehaviour
{
    public static List<string> uiSkillsDemo;

    [SerializeField]
    private string scene;
    [SerializeField]
    private int Mount;

    [SerializeField]
    private DemoInitVo[] role;
    [SerializeField]
    private DemoInitVo[] enemy;

    [SerializeField]
    private bool logger = true;

    [SerializeField]
    private string skill1 = "Skill1";
    [SerializeField]
    private string skill2 = "Skill2";
    [SerializeField]
    private string skill3 = "Skill3";


    [Multiline]
    [SerializeField]
    private string fightWave;

    [SerializeField]
    private string fightLastEnemys;

    [SerializeField]
    private float EnableSwiftMoveTime = 0.25f;

    [SerializeField]
    private bool IsFairy; //是否有仙器

    public string EditorStr;

    public void SetData()
    {
        // SkillName must hold at least three comma-separated names, one for each skill slot.
        skill1 = TextData.SkillName.Split(',')[0];
        skill2 = TextData.SkillName.Split(',')[1];
        skill3 = TextData.SkillName.Split(',')[2];

        Mount = TextData.RideNum;
        scene = TextData.obj.nameSecen;
        enemy = TextData.enemy;
        role = TextData.role;
        fightWave = TextData.enemyData;
    }

    public void Init()
    {
        if (!logger)
        {
            // With logger off, only error logs pass the filter.
            Debug.logger.filterLogType = LogType.Error;
        }
        FightStartType.demo = true;

        uiSkillsDemo = new List<string>();
        uiSkillsDemo.Add(skill1);
        uiSkillsDemo.Add(skill2);
        uiSkillsDemo.Add(skill3);

        GameInfo.uiSkills = new List<string>();
        GameInfo.uiSkills.AddRange(uiSkillsDemo);

        GameInfo.IsFariy = IsFairy; //仙器 测试参数

        // Runs only when fightWave is exactly empty. Enemies 101 (found in base_pet) and 202
        // (hitRecover 3) give
        // {"wave":[{"enemys":[{"isEnemy":0,"eid":101,"recR":1,"ai":2},{"isEnemy":1,"eid":202,"recR":3,"ai":2}]}]}.
        if (fightWave == string.Empty)
        {
            fightWave = @"{""wave"":[{""enemys"":[";
            string a = string.Empty;
            for (int i = 0, max = enemy.Length; i < max; i++)
            {
                fightWave += a;
                // isEnemy defaults to 1 and becomes 0 only when base_pet has the id; a failed
                // lookup is swallowed and keeps 1.
                int t = 1;
                try
                {
                    Base_pet checkPet = Singleton.Instance.DBH.SelectFirstDB<Base_pet>("base_pet", "id=" + enemy[i].id);
                    if (checkPet != null)
                    {
                        t = 0;
                    }
                }
                catch
                {

                }                
                fightWave += @"{""isEnemy"":" + t + @",""eid"":" + enemy[i].id + @",""recR"":" + (enemy[i].hitRecover == 0 ? 1 : enemy[i].hitRecover) + @",""ai"":2}";
                // The separator is empty before the first enemy and a comma before each later one.
                a = ",";
            }
            fightWave += @"]}]}";
        }

        FightStartPve fightStartCommon;
        // An empty fightLastEnemys gives a common fight; otherwise a tower fight is built from
        // that string.
        if (fightLastEnemys == string.Empty)
        {
            fightStartCommon = new FightStartCommon();
        }
        else
        {
            fightStartCommon = new FightStartTower(null, fightLastEnemys, 0);
        }

        fightStartCommon.rid = Mount;

        Base_fight fight = new Base_fight();
        fight.data = fightWave;

        fightStartCommon.fightData = fight;
        fightStartCommon.fightId = 0;

        // A scene named in the fight data wins over the inspector scene.
        if (!string.IsNullOrEmpty(fightStartCommon.curFight.scene))
        {
            fightStartCommon.scene = fightStartCommon.curFight.scene;
        }
        else
        {
            fightStartCommon.scene = scene;
        }

        List<User_pet> pets = new List<User_pet>();
        for (int i = 0, j = role.Length; i < j; i++)
        {
            DemoInitVo roleData = role[i];
            User_pet pet = new User_pet();
            pet.pid = roleData.id;

            if (roleData.grow != 0)
            {
                Base_grow grow = Singleton.Instance.DBH.SelectFirstDB<Base_grow>("base_grow"
                    , "`phase`=" + roleData.grow);
                pet.grow = grow.grow;
            }

            if (i == 0)
            {
                // The first role row is the one forced to start under player control.
                pet.forceFirstControlRole = true;
            }

            Property proPer = pet.EquipProperty;

            Property rolePer = pet.Property.Copy();

            if (roleData.hp != -1)
            {
                // Stores target minus the pet's own value in EquipProperty; hp target 1000 against
                // own hp 800 writes 200.
                proPer.hp = roleData.hp - rolePer.hp;
            }

            if (roleData.atk != -1)
            {
                proPer.attack = roleData.atk - rolePer.attack;
            }

            if (roleData.defW != -1)
            {
                proPer.pDef = roleData.defW - rolePer.pDef;
            }

            if (roleData.defM != -1)
            {
                proPer.mDef = roleData.defM - rolePer.mDef;
            }

            pets.Add(pet);
        }
        fightStartCommon.pets = pets;


        if (fightLastEnemys == string.Empty)
        {
            GameInfo.LoadBattleScene(fightStartCommon as FightStartCommon);
        }
        else
        {
            FightStartTower tower = fightStartCommon as FightStartTower;
            // Tower demos use RideSkillState.Once before loading.
            tower.rideSkillState = RideSkillState.Once;
            GameInfo.LoadBattleScene(tower);
        }
    }

    public void SetWaveString()
    {
    }
}
