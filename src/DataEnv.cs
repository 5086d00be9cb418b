/// <summary>The server environments that GameVO.setEnv picks: t (testing) and bt (the product's).</summary>
public class DataEnv
{
    public enum env
    {
        t,
        bt
    }
}
