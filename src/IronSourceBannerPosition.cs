/// <summary>
/// Numbers the two banner positions, 1 for top and 2 for bottom.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}
