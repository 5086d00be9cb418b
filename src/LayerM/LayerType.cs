namespace LayerM
{
    public enum LayerType
    {
    }
}
