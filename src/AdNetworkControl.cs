/// <summary>
/// The ad network that the ad calls go to.
/// </summary>
public static class AdNetworkControl {
    public enum AdNetwork { Admob, Startapp }

    public static AdNetwork DefaultAdNetwork = AdNetwork.Admob;
}
