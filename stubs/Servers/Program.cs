// Stand-ins of the game's gate and game servers (not rebuilt: plain stand-ins that let the client run),
// both on this machine (127.0.0.1), in one console program that runs until it is stopped. They receive
// with the project's own server-side RMI classes (src/Client2Gate/Stub.cs, src/Client2Game/Stub.cs)
// and send with src/Gate2Client/Proxy.cs and src/Game2Client/Proxy*.cs, over the ProudNet replacement's
// NetServer. Accounts live in memory; the game server computes its answers from the template data of
// the data folder (by default the repository's start/patch, the folder the client patches from).
//
//   Servers.exe [--gate-port 31031] [--game-port 31032] [--data DIR] [--gems N] [--tutorial]
// (--gems: the gems a new account starts with; none unless given. --tutorial: a new account has its
// tutorials still to play, as a first player; without it they count as played)
using System;
using System.IO;
using System.Threading;
using Nettention.Proud;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

static class Program
{
    static int Main(string[] args)
    {
        int gatePort = 31031, gamePort = 31032;
        string data = null;
        int gems = 0;
        bool tutorial = false;
        for (int i = 0; i < args.Length; i++)
        {
            bool more = i + 1 < args.Length;
            if (args[i] == "--tutorial") tutorial = true;
            else if (more && args[i] == "--gate-port") gatePort = int.Parse(args[++i]);
            else if (more && args[i] == "--game-port") gamePort = int.Parse(args[++i]);
            else if (more && args[i] == "--data") data = args[++i];
            else if (more && args[i] == "--gems") gems = int.Parse(args[++i]);
            else
            {
                Console.Error.WriteLine("usage: Servers.exe [--gate-port 31031] [--game-port 31032] [--data DIR] [--gems N] [--tutorial]");
                return 2;
            }
        }
        if (data == null)
            data = RepositoryPatchFolder();
        if (data == null || !Directory.Exists(data))
        {
            Console.Error.WriteLine("[servers] no data folder (give --data DIR)");
            return 1;
        }

        AccountBook accounts = new AccountBook();
        GameData gameData = new GameData(data);
        gameData.StartGems = gems;
        gameData.TutorialsPlayed = !tutorial;
        GameServer game = new GameServer(accounts, gameData);
        GateServer gate = new GateServer(accounts, game);
        game.Start(gamePort);
        gate.Start(gatePort);
        Console.WriteLine("[servers] gate on 127.0.0.1:" + gate.Port + ", game on 127.0.0.1:" + game.Port + ", data " + Path.GetFullPath(data));
        while (true)
        {
            gate.FrameMove();
            game.FrameMove();
            Thread.Sleep(5);
        }
    }

    /// <summary>start/patch of the repository the program was built in.</summary>
    static string RepositoryPatchFolder()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string patch = Path.Combine(Path.Combine(dir.FullName, "start"), "patch");
            if (Directory.Exists(patch))
                return patch;
        }
        return null;
    }

    /// <summary>A server's warnings, errors and exceptions go to the console, marked with its name.</summary>
    public static void Log(NetServer net, string name)
    {
        net.WarningHandler = info => Console.WriteLine("[" + name + "] warning: " + info);
        net.ErrorHandler = info => Console.WriteLine("[" + name + "] error: " + info);
        net.ExceptionHandler = (remote, e) => Console.WriteLine("[" + name + "] exception from host " + (int)remote + ": " + e);
    }
}
