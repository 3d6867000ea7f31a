// Stand-in for the SMS gateway that the app server's SmsMsgServer (009) posts the login TAN to,
// which this machine cannot reach. It listens on 127.0.0.1 and takes each posted message
// (UserName, Password, Originator, Recipients, MessageText, ForceGSM7bit), keeps its recipients
// and text for a test to read, prints them and answers 200; a post without a text gets 400. It
// sends nothing on.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace IxmeFen.Stubs
{
  public sealed class SmsGateway : IDisposable
  {
    private readonly HttpListener m_listener = new HttpListener();

    public BlockingCollection<(string Recipients, string MessageText)> Received { get; } = new BlockingCollection<(string, string)>();

    public SmsGateway(int port)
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

        string body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
        string recipients = Field(body, @"Recipients""?\s*:\s*\[\s*""([^""]*)""");
        string text = Field(body, @"MessageText""?\s*:\s*""((?:[^""\\]|\\.)*)""");
        using (var response = context.Response)
        {
          if (text == null) { response.StatusCode = 400; continue; }
          Received.Add((recipients, text));
        }
        Console.WriteLine($"sms to {recipients}: {text}");
      }
    }

    private static string Field(string body, string pattern)
    {
      Match match = Regex.Match(body, pattern);
      return match.Success ? match.Groups[1].Value : null;
    }

    public void Dispose() => m_listener.Close();
  }
}
