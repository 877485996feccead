// Stand-ins of the game's gate and game servers (not rebuilt: plain stand-ins that let the client run),
// both on this machine, in one console program. They receive with the project's own server-side RMI
// classes (src/Client2Gate/Stub.cs, src/Client2Game/Stub.cs) and send with src/Gate2Client/Proxy.cs and
// src/Game2Client/Proxy*.cs.
//
//   Servers.exe [--gate-port 31031] [--game-port N] [--data DIR]
using System;

static class Program
{
    static int Main(string[] args)
    {
        Console.WriteLine("[servers] not written yet");
        return 0;
    }
}
