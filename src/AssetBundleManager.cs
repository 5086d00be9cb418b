/// <summary>
/// The object that runs the asset bundles' loading.
/// </summary>
public class AssetBundleManager : BaseISingleton<AssetBundleManager>
{
}
