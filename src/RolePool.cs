using UnityEngine;

/// <summary>
/// Hands out the fight's roles: each is made from its prefab in its bundle, under the pool's object,
/// which takes the roles left in it when it goes.
/// </summary>
public class RolePool : BaseISingleton<RolePool>
{
    public RoleBase Pop(string assetBundle, string name)
    {
        GameObject role = Instantiate(LoadManager.GetBundleAsset<GameObject>(assetBundle, name), transform);
        return role.GetComponent<RoleBase>();
    }
}
