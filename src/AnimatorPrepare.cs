public static class AnimatorPrepare
{
}
