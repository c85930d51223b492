/// <summary>
/// Declares enums for ad network queue order, rewarded-video network identifiers and a banner
/// identifier; EMPTY = -1 stands for no rewarded network.
/// </summary>
public enum AdNetworkQueueType
{
    RoundRobin = 1,
    Priority = 2,
}

public enum AdNetworkTypeRewardedVideo
{ 
    EMPTY = -1,
    LEADBOLTREWARDEDVIDEO = 4,
    SUPERSONICREWARDEDVIDEO = 15,
    APPLOVINREWARDEDVIDEO = 20,
    ADMOBREWARDEDVIDEO = 21,
    REVMOBREWARDEDVIDEO = 24,
    CHARTBOOSTREWARDEDVIDEO = 25,
    UNITYADSREWARDEDVIDEO = 26,
    MOBVISTAREWARDEDVIDEO = 32,
    FACEBOOKREWARDEDVIDEO = 34,
}

public enum AdNetworkTypeBanner
{
    ADMOBBANNER = 28
}
