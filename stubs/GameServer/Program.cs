// Stand-in for the game's server: the console entry point. It takes the port from the first
// argument or GAME_SERVER_PORT (default 8765), starts the server on 127.0.0.1 and runs until killed.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public const int DefaultPort = 8765;

        public static int Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port = DefaultPort;
            if (!string.IsNullOrEmpty(text) && (!int.TryParse(text, out port) || port < 1 || port > 65535))
            {
                Console.Error.WriteLine("bad port: " + text);
                return 2;
            }

            Server server = Server.Start(port);
            Console.WriteLine("game server on http://127.0.0.1:" + server.Port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
