// Starts the salary declaration receiver stand-in (see ElmReceiver.cs) until Ctrl+C:
// dotnet run --project stubs/Elm -- [port, default 9150]
using System;
using System.Threading;

int port = args.Length > 0 ? int.Parse(args[0]) : 9150;
using var receiver = new IxmeFen.NetElm.Stub.ElmReceiver(AppContext.BaseDirectory, port);
Console.WriteLine($"receiving on {receiver.Url}");
Thread.Sleep(Timeout.Infinite);
