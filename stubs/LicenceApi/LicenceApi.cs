// Stand-in for the licence web API that the system service's CfgClient (006) posts to, and for
// the sign-in in front of it, which this machine cannot reach. It listens on 127.0.0.1: the
// sign-in (POST connect/token, client credentials) hands out a fresh token, and every call of the
// licence API is refused (403 Forbidden), as a licence server's stand-in must; each refused call
// is kept (path and body) for a test to read.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace IxmeFen.Stubs
{
  public sealed class LicenceApi : IDisposable
  {
    private readonly HttpListener m_listener = new HttpListener();

    public ConcurrentQueue<(string Path, byte[] Body)> Refused { get; } = new ConcurrentQueue<(string Path, byte[] Body)>();

    public LicenceApi(int port)
    {
      m_listener.Prefixes.Add($"http://127.0.0.1:{port}/");
      m_listener.Start();
      _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
      while (m_listener.IsListening)
      {
        HttpListenerContext context;
        try { context = await m_listener.GetContextAsync(); }
        catch (Exception) { return; }

        string path = context.Request.Url.AbsolutePath;
        var body = new MemoryStream();
        await context.Request.InputStream.CopyToAsync(body);
        using (var response = context.Response)
        {
          if (path == "/connect/token" && Encoding.UTF8.GetString(body.ToArray()).Contains("grant_type=client_credentials"))
          {
            byte[] token = Encoding.UTF8.GetBytes($"{{\"access_token\":\"{Guid.NewGuid():N}\",\"token_type\":\"Bearer\",\"expires_in\":3600}}");
            response.ContentType = "application/json";
            await response.OutputStream.WriteAsync(token);
            continue;
          }
          response.StatusCode = 403;
          Refused.Enqueue((path, body.ToArray()));
        }
        Console.WriteLine("refused " + path);
      }
    }

    public void Dispose() => m_listener.Close();
  }
}
