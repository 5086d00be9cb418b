// Stand-in for the ootii base helpers: a member-wise copy of an object.
namespace com.ootii.Base
{
    public static class CloneObject
    {
        public static object Clone(object source)
        {
            return source == null ? null : typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(source, null);
        }
    }
}
