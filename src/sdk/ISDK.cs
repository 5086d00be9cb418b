namespace sdk
{
    /// <summary>
    /// An account SDK of the game's own, as StarBaseSDK and TestSDK are. Nothing calls them through
    /// it, so it declares no member.
    /// </summary>
    interface ISDK
    {
    }
}
