public class WaveTipVo_sceneOver : WaveTipVo
{
}
