/*
 * Resolves a host name to one address string: an IPv4 entry if any, otherwise an IPv6 entry in
 * square brackets, otherwise "localhost", which is also returned when anything in the lookup
 * throws.
 */
namespace IxmeFen.Network
{
	using System.Net;
	using System.Net.Sockets;
	
    public class NetworkHelper
	{
	
    /// <summary>
    /// ermitteln der IP des Hosts. notfalls localhost
    /// </summary>
    public static string ResolveMachineIP(string hostName = "localhost")
    {
      string retV = "localhost";

      string ip = string.Empty;
      string ipV6 = string.Empty;
      try
      {

        // Backslashes are stripped, so a name like \\server is looked up as server.
        hostName = hostName.Replace("\\", "");
        if (hostName.Equals("localhost"))
        {
          // An empty name makes Dns.GetHostEntry return the local machine's addresses.
          hostName = string.Empty;
        }

        foreach (IPAddress ipa in Dns.GetHostEntry(hostName).AddressList)
        {
          if (ip.IsBlank() && ipa.AddressFamily == AddressFamily.InterNetwork)
          {
            ip = ipa.ToString();
          }

          if (ipV6.IsBlank() && ipa.AddressFamily == AddressFamily.InterNetworkV6)
          {
            ipV6 = $"[{ipa.ToString()}]";
          }
        }

        retV = ip.IsUsed() ? ip : ipV6.IsUsed() ? ipV6 : "localhost";

      }
      catch { }

      return retV;
    }
	}
}
