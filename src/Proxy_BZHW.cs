using UnityEngine;

/// <summary>
/// The maid's animated model on the maid view (modelSingel while it is alive), playing the action
/// asked for.
/// </summary>
public class Proxy_BZHW : MonoBehaviour
{
    public static Proxy_BZHW modelSingel;

    [SerializeField]
    private Animator anim;

    private void Awake()
    {
        modelSingel = this;
    }

    private void OnDestroy()
    {
        modelSingel = null;
    }

    public void PlayBuyAction(string action)
    {
        anim.Play(action);
    }
}
