/*
 * Lists where an ad view is placed: custom, top or bottom.
 */
namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM, TOP, BOTTOM
    };
}
