namespace LayerM
{
    public class LayerManager
    {
    }
}
