public class WaveTipVo_sneak : WaveTipVo
{
}
