// Stand-in for the game server: starts it on 127.0.0.1 and serves until Ctrl+C.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>
        /// NetworkComponent's default Port.
        /// </summary>
        const int DefaultPort = 12345;

        public static void Main(string[] args)
        {
            var at = Array.IndexOf(args, "--port");
            var server = StandInServer.Start(at >= 0 ? int.Parse(args[at + 1]) : DefaultPort);
            Console.WriteLine($"Game server stand-in listening on 127.0.0.1:{server.Port}. Ctrl+C stops it.");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            server.StopAsync().Wait();
        }
    }
}
