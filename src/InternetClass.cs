using System.Net.NetworkInformation;

/// <summary>
/// Asks the machine whether a network is available. It contacts no address.
/// </summary>
public static class InternetClass
{
	public static bool hasConnection()
	{
		return NetworkInterface.GetIsNetworkAvailable();
	}
}
