/*
 * Holds string constants for HTTP work: two media types, the Authorization, Cookie and User-Agent
 * header names, the Bearer scheme word and a desktop-browser user-agent value.
 */
using IxmeFen.Defines;
using System.Net.Http;

namespace IxmeFen.Defines
{
  public static class WebConstants
  {
    public const string cOCTETSTREAM = "application/octet-stream";
    public const string cJSONDATA = "application/json";

    public const string cAUTHORIZATION = "Authorization";
    public const string cBEARER = "Bearer";
    public const string cCOOKIE = "Cookie";

    public const string cHDRAGENT = "User-Agent";
    public const string cUSERAGENT = "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";
  }
}
