/// <summary>
/// How a kept view is cached (ICacheObj.CacheVo): no line reads a value of it, so it holds none.
/// </summary>
public class UICacheVo
{
}
