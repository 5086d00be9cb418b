/*
 * Holds the test fight settings. Static fields carry the skill, ride, role and enemy lists and the
 * enemy data between scenes, while obj points at the most recently started instance.
 */
using UnityEngine;

public class TextData :MonoBehaviour
{

    [SerializeField]
    private GameObject _obj;
    public string nameSecen = "Scene_Fight_1";

    public static string SkillName = "Skill1,Skill2,Skill3";

    public static int RideNum = 4051;


    /// <summary>
    /// 英雄列表
    /// </summary>
    public static DemoInitVo[] role = new DemoInitVo[2];

    /// <summary>
    /// 怪物
    /// </summary>
    public static DemoInitVo[] enemy = new DemoInitVo[2];


    /// <summary>
    /// 副本数据
    /// </summary>
    public static string enemyData = string.Empty;

    public string _data;

    public static TextData obj = null;

    private void Start()
    {
        // obj stays null until Start runs.
        obj = this;
    }
}
