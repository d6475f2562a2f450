/*
 * Sets test devices, URL prefix and child-directed flag, and returns a bidder token.
 */
namespace AudienceNetwork
{
    interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
        void setIsChildDirected(bool childDirected);
        string getBidderToken();
    }
}
