/// <summary>
/// Dress-up pages: Dress as zero and Ride as one.
/// </summary>
public enum DressUpPage
{
    Dress,
    Ride
}
