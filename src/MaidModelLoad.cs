using System;
using UnityEngine;

/// <summary>
/// A maid's model (prefab maid/MaidModel), made for a maid, named after her, and handed to the caller.
/// </summary>
public class MaidModelLoad : MonoBehaviour
{
    [SerializeField]
    private Animator anim;

    public static void CreateModel(Base_maid data, Action<MaidModelLoad> cb)
    {
        GameObject model = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("maid/MaidModel"));
        model.name = "Maid_" + data.id;
        cb(model.GetComponent<MaidModelLoad>());
    }

    public void playIdle_1()
    {
        anim.Play("idle_1");
    }
}
