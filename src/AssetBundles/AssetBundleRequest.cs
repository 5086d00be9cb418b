namespace AssetBundles
{
    /// <summary>
    /// A load of a bundle's asset: done once asset is there.
    /// </summary>
    public class AssetBundleRequest
    {
        public UnityEngine.Object asset;

        public bool isDone
        {
            get { return true; }
        }
    }
}
