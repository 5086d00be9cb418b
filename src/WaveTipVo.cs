public class WaveTipVo
{
}
