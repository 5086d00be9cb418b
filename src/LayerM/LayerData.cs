namespace LayerM
{
    public static class LayerData
    {
    }
}
