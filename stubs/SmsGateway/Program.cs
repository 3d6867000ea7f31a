// Starts the SMS gateway stand-in (see SmsGateway.cs) until Ctrl+C:
// dotnet run --project stubs/SmsGateway -- [port, default 9170]
using System;
using System.Threading;

int port = args.Length > 0 ? int.Parse(args[0]) : 9170;
using var gateway = new IxmeFen.Stubs.SmsGateway(port);
Console.WriteLine($"receiving on http://127.0.0.1:{port}/");
Thread.Sleep(Timeout.Infinite);
