namespace SJD2.Walk.Net
{
    /// <summary>
    /// The walk room: the players walking about a scene, kept by the game server.
    /// </summary>
    public static class WalkServerAPI
    {
        /// <summary>
        /// Leaves the player's walk room; with isSend false the server is not told (a room that
        /// closes by itself).
        /// </summary>
        public static void LeaveRoom(bool isSend = true)
        {
            if (isSend)
            {
                SocketController.api("Walk.LeaveRoom", null, null, false);
            }
        }
    }
}
