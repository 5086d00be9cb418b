// Stand-in for the Easy Editor inspector plug-in: the enums that the game's attributes name.
namespace EasyEditor
{
    public enum ImageAlignement
    {
        Center
    }

    public enum MessageType
    {
        None
    }
}
