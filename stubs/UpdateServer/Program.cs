// Starts the update server stand-in (see UpdateServer.cs) until Ctrl+C:
// dotnet run --project stubs/UpdateServer -- <folder> [port, default 9180]
using System;
using System.Threading;

int port = args.Length > 1 ? int.Parse(args[1]) : 9180;
using var server = new IxmeFen.Stubs.UpdateServer(args[0], port);
Console.WriteLine($"serving {args[0]} on http://127.0.0.1:{port}/");
Thread.Sleep(Timeout.Infinite);
