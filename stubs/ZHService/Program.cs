// Starts the ZH tax service stand-in (see ZHServiceStub.cs) for one user until Ctrl+C:
// dotnet run --project stubs/ZHService -- <user> <password> [port, default 9160]
using System;
using System.Threading;

int port = args.Length > 2 ? int.Parse(args[2]) : 9160;
using var service = new IxmeFen.Stubs.ZHServiceStub(args[0], args[1], port);
Console.WriteLine($"serving {args[0]} on {service.Address}");
Thread.Sleep(Timeout.Infinite);
