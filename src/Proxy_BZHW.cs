using UnityEngine;

/// <summary>
/// The maid's animated model on the maid view (modelSingle while it is alive), playing the action
/// asked for.
/// </summary>
public class Proxy_BZHW : MonoBehaviour
{
    public static Proxy_BZHW modelSingle;

    [SerializeField]
    private Animator anim;

    private void Awake()
    {
        modelSingle = this;
    }

    private void OnDestroy()
    {
        modelSingle = null;
    }

    public void PlayBuyAction(string action)
    {
        anim.Play(action);
    }
}
