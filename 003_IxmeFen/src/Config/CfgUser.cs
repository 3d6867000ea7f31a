using System;
using System.Linq;

namespace IxmeFen.Config
{
  /// <summary>
  /// The signed-in user: mail, the token and login key of the token service, and the stores the
  /// user is granted.
  /// </summary>
  public class CfgUser
  {
    public string OidEmail { get; set; }
    public string AccessToken { get; set; }
    public Guid LoginKey { get; set; }
    public Guid[] GrantGuids { get; set; } = [];

    /// <summary>The granted store ids, each as 32 hex digits, joined by ';'.</summary>
    public string GetGrantGuids() => string.Join(CfgApiLib.cSepChr, GrantGuids.Select(x => x.ToString("N")));
  }
}
