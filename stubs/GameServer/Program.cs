// Stand-in for the game's server: runs GameServer on 127.0.0.1 until the process is killed.
using System;
using System.IO;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: GameServer PORT [DATAFILE]");
            return 1;
        }
        string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "levels.json");
        new GameServer(file).Start(port);
        Console.WriteLine("http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
