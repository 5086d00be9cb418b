public class LoadingProgressInfo
{
}
