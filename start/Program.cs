// The start: a console host that does the engine's part for the game in src/ and no more.
// It loads the first scene (StartScene), runs the engine stand-in's frame loop, and whenever the code
// loads a scene it puts that scene's objects in (Scenes.cs). It stops when the code quits, or after the
// number of frames given on the command line. Frames are paced to Engine.FrameTime of real time, as the
// engine paces them, so answers from outside (files, sockets) come in the frame they would in a player.
//
//   Start.exe [FRAMES] [--data DIR] [--patch DIR] [--user NAME] [--scene NAME] [--input FILE]
//     FRAMES   frames to run (0 or none: until the code or the input quits)
//     --data   folder for the Application paths and PlayerPrefs (default: the "appdata" folder beside Start.exe)
//     --patch  folder served to the code as its patch server (default: the "patch" folder beside Start.exe)
//     --user   the phone's signed-in user (id and nickname) for the sign-in stand-in
//     --scene  the scene to start with instead of StartScene (the developer scenes: DevScenes.cs)
//     --input  the device's input, one command a line (Input.cs); "-" reads standard input
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int frames = 0;
        string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appdata");
        string patch = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "patch");
        string scene = Scenes.First;
        DeviceInput input = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else if (args[i] == "--patch" && i + 1 < args.Length) patch = args[++i];
            else if (args[i] == "--user" && i + 1 < args.Length) Phone.UserName = args[++i];
            else if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
            else if (args[i] == "--input" && i + 1 < args.Length)
            {
                string file = args[++i];
                input = file == "-" ? new DeviceInput(Console.In, Console.Out, true) : new DeviceInput(File.OpenText(file), Console.Out, false);
            }
            else if (!int.TryParse(args[i], out frames) || frames < 0)
            {
                Console.Error.WriteLine("usage: Start.exe [FRAMES] [--data DIR] [--patch DIR] [--user NAME] [--scene NAME] [--input FILE|-]");
                return 2;
            }
        }
        Engine.DataFolder = Path.GetFullPath(data);
        Scenes.PatchServerUrl = new Uri(Path.GetFullPath(patch).TrimEnd('/', '\\') + "/").AbsoluteUri;

        Engine.LevelLoadRequested += name =>
        {
            Console.WriteLine("[scene] " + name);
            try { Scenes.Load(name); }
            catch (Exception e) { Console.WriteLine("[start] scene " + name + " could not be built: " + e); }
        };

        Engine.AssetLoadRequested = Scenes.Asset;
        Application.LoadLevel(scene);
        int n = 0;
        Stopwatch clock = Stopwatch.StartNew();
        while (!Engine.QuitRequested && (frames == 0 || n < frames))
        {
            if (input != null) input.BeforeFrame();
            if (input != null && input.Quit) break;
            Engine.RunFrame();
            n++;
            int wait = (int)(n * Engine.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }

        bool quitByCode = Engine.QuitRequested;
        // Closing the player: the scripts get OnApplicationQuit, as in the engine.
        if (!quitByCode) Application.Quit();
        Console.WriteLine("[start] " + (quitByCode ? "the code quit" : "stopped") + " after " + n + " frames, in scene " + Application.loadedLevelName);
        return 0;
    }
}
