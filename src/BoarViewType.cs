public enum BoarViewType
{
}
