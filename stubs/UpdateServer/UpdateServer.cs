// Stand-in for the update server that the system service (006) and the updater (015) download
// their packages from, which this machine cannot reach. It serves the files of one folder over
// HTTP on 127.0.0.1, by their path below it ("DiaDeploy/2024/DiaDeploy.2024.AppAll.zip"); a
// path that is not there answers 404. Its FTP fallback has no stand-in.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace IxmeFen.Stubs
{
  public sealed class UpdateServer : IDisposable
  {
    private readonly HttpListener m_listener = new HttpListener();
    private readonly string m_folder;

    public UpdateServer(string folder, int port)
    {
      m_folder = Path.GetFullPath(folder);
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

        string file = Path.GetFullPath(Path.Combine(m_folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
        using (var response = context.Response)
        {
          if (!file.StartsWith(m_folder + Path.DirectorySeparatorChar) || !File.Exists(file))
          {
            response.StatusCode = 404;
            continue;
          }
          response.ContentType = "application/octet-stream";
          response.ContentLength64 = new FileInfo(file).Length;
          using (var fileStream = File.OpenRead(file))
            await fileStream.CopyToAsync(response.OutputStream);
        }
        Console.WriteLine("served " + context.Request.Url.AbsolutePath);
      }
    }

    public void Dispose() => m_listener.Close();
  }
}
