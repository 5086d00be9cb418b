using LitJson;

namespace Server
{
    /// <summary>
    /// What each server reply passes through: before (false stops the reply there), the call's
    /// callback, then after.
    /// </summary>
    public interface IAPIFlow
    {
        bool before(JsonData data);

        bool after(JsonData data);
    }
}
