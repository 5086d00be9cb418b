public class WaveTipVo_layer : WaveTipVo
{
}
