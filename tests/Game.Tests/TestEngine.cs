// Set-up shared by the tests that run the game's scripts on the engine stand-in: a clean engine and a
// temporary data folder for each test. Every such test class is in the "engine" collection, so they
// run one at a time (the engine and the game's singletons are static).
using System;
using System.IO;
using UnityEngine;
using Xunit;

[CollectionDefinition("engine")]
public class EngineCollection
{
}

public abstract class EngineTest : IDisposable
{
    protected readonly string DataDir;

    protected EngineTest()
    {
        Engine.Reset();
        DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataDir);
        Engine.DataFolder = DataDir;
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        // The touch filter a scene's FingerGestrueIntergration sets outlives the scene's objects.
        FingerGestures.GlobalTouchFilter = null;
        Galvedor.DbAccess.Instance.CloseDB();
        try { Directory.Delete(DataDir, true); }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>The client's NetworkMng in network mode, with the ConnectProgress bar it shows while it connects.</summary>
    protected static NetworkMng NewNetworkMng()
    {
        ConnectProgress progress = new GameObject("ConnectProgress").AddComponent<ConnectProgress>();
        progress.pGUILabel = Child(progress.gameObject, "Label").AddComponent<UILabel>();
        progress.pProgressBar = Child(progress.gameObject, "Bar").AddComponent<UISlicedSprite>();
        progress.pProgressBar_Base = Child(progress.gameObject, "Base").AddComponent<UISprite>();
        NetworkMng net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
        net.UseNetworkMode = true;
        return net;
    }
}
