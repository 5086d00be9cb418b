public class WaveTipVo_next : WaveTipVo
{
}
