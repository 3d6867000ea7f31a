// Starts the licence web API stand-in (see LicenceApi.cs) until Ctrl+C:
// dotnet run --project stubs/LicenceApi -- [port, default 9190]
using System;
using System.Threading;

int port = args.Length > 0 ? int.Parse(args[0]) : 9190;
using var server = new IxmeFen.Stubs.LicenceApi(port);
Console.WriteLine($"refusing on http://127.0.0.1:{port}/");
Thread.Sleep(Timeout.Infinite);
