/*
 * Test setup screen that collects fight parameters from input fields and passes them to the fight
 * scene. Input handlers parse text into static TextData fields or into the instance Td. OK copies
 * two fields, sets GameInfo.IsText, loads fightBuildScene and keeps _data across the load. GetId
 * fills a Dropdown with ids; it reads base_pet or Base_enemy from the database only when the given
 * list is empty, and otherwise reuses the list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class TestUI : MonoBehaviour {

    public GameObject _data;
    [SerializeField]
    private TextData Td;
    [SerializeField]
    private InputField[] _inputfield;
    [SerializeField]
    private StepData[] _stepData;

    /// <summary>
    /// These lists are static, so they survive scene loads and are shared by all TestUI instances;
    /// GetId treats an empty list as the signal to query the database.
    /// </summary>
    public static List<int> _roleId = new List<int>();
    public static List<int> _enemyId = new List<int>();
    public static List<int> _rideId = new List<int>();

    void Start()
    {
        


    }



    public void Scene(InputField obj)
    {
        // Writes the instance field on Td, unlike the other handlers, which set static TextData
        // fields.
        Td.nameSecen = obj.text.ToString();
    }

    public void SkillData(InputField obj)
    {
        TextData.SkillName = obj.text.ToString();
    }


    public void Ride(InputField obj)
    {
        // int.Parse throws FormatException when the text is empty or not an integer, and RideNum
        // then keeps its previous value.
        TextData.RideNum = int.Parse(obj.text);
    }

    /// <summary>
    /// Parses "id_grow_hitRecover" entries joined by commas, e.g. "1001_2_50,1002_1_30" fills slots
    /// 0 and 1 with ids 1001 and 1002. At most four entries fit, each needs all three numbers, and
    /// there is a slot for each entry.
    /// </summary>
    public void Role(InputField obj)
    {
        string str = obj.text.ToString();
        string[] role = str.Split(',');
        DemoInitVo[] vos = new DemoInitVo[Mathf.Min(role.Length, 4)];
        for (int i = 0; i < role.Length; i++)
        {
            DemoInitVo vo = new DemoInitVo();
            string[] str2 = role[i].Split('_');
            vo.id = int.Parse(str2[0]);
            vo.grow = int.Parse(str2[1]);
            vo.hitRecover = int.Parse(str2[2]);
            vos[i] = vo;
        }

        TextData.role = vos;
    }

    /// <summary>
    /// Uses the same format as Role; for example, "2001_1_0" gives one vo with id 2001, grow 1 and
    /// hitRecover 0, and up to five slots are allocated.
    /// </summary>
    public void Enemy(InputField obj)
    {
        string str = obj.text.ToString();
        string[] role = str.Split(',');
        DemoInitVo[] vos = new DemoInitVo[Mathf.Min(role.Length, 5)];
        for (int i = 0; i < role.Length; i++)
        {
            DemoInitVo vo = new DemoInitVo();
            string[] str2 = role[i].Split('_');
            vo.id = int.Parse(str2[0]);
            vo.grow = int.Parse(str2[1]);
            vo.hitRecover = int.Parse(str2[2]);
            vos[i] = vo;
        }

        TextData.enemy = vos;
    }

    public void EnemyData(InputField obj)
    {
        TextData.enemyData = obj.text.ToString();
    }

    public void RoleDD(int i)
    {
    }

  public void   OK()
    {
        // Fields 0 and 5 are read again here, so their current text replaces any value set earlier
        // through Scene or EnemyData.
        GameInfo.IsText = true;
        Td.nameSecen = _inputfield[0].text.ToString();
        TextData.enemyData = _inputfield[5].text.ToString();
        Application.LoadLevel("fightBuildScene");
        // Keeps _data alive across the scene change.
        DontDestroyOnLoad(_data);
    }


    /// <summary>
    /// Returns the same list it was given. With an empty list, an i of 0 reads ids from base_pet
    /// and any other i reads from Base_enemy; each id is added both to the list and as an option.
    /// With a filled list it only adds options, and because options are appended, two calls on one
    /// Dropdown list each id twice.
    /// </summary>
    public List<int> GetId(List<int> _roleId, Dropdown _RoleDd, int i = 0)
    {
        if (_roleId.Count == 0)
        {
            if (i == 0)
            {
                List<Base_pet> bp = Singleton.Instance.DBH.SelectDB<Base_pet>("base_pet", "id", string.Empty);
                foreach (Base_pet item in bp)
                {
                    Dropdown.OptionData _op = new Dropdown.OptionData();
                    _op.text = item.id + string.Empty;
                    _RoleDd.options.Add(_op);
                    _roleId.Add(item.id);
                }
            }
            else
            {
                List<Base_enemy> bp = Singleton.Instance.DBH.SelectDB<Base_enemy>("Base_enemy", "id", string.Empty);
                foreach (Base_enemy item in bp)
                {
                    Dropdown.OptionData _op = new Dropdown.OptionData();
                    _op.text = item.id + string.Empty;
                    _RoleDd.options.Add(_op);
                    _roleId.Add(item.id);
                }
            }
            return _roleId;
        }
        else
        {
            foreach (int item in _roleId)
            {
                Dropdown.OptionData _op = new Dropdown.OptionData();
                _op.text = item + string.Empty;
                _RoleDd.options.Add(_op);
            }
            return _roleId;
        }
    }
}
