public class WaveTipVo_go : WaveTipVo
{
}
