/*
 * xUnit makes a new Welt for each test. The constructor sets a fresh world name, locks the cursor
 * and adds a camera and a player. Neu records every object so that Dispose can remove them from
 * the engine's static list and delete the world folders. Without this, objects and saves would
 * reach the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A small world for each test, joined as the example joins it; Dispose removes its objects and saves.
/// </summary>
public abstract class Welt : IDisposable
{
    private readonly List<GameObject> objekte = new List<GameObject>();
    private readonly List<string> welten = new List<string>();
    protected PlayerIO spieler;

    protected Welt()
    {
        NeueWelt();
        // Locked, so that clocks and the sun and sky advance.
        Cursor.lockState = CursorLockMode.Locked;
        Neu("Main Camera").AddComponent<Camera>();
        spieler = Neu("Spieler").AddComponent<PlayerIO>();
        spieler.PlayerObject = Neu("Spielerkoerper");
    }

    protected void NeueWelt()
    {
        // A new Guid gives a name with no saves from earlier tests or runs.
        FM.currentworldname = "test-" + Guid.NewGuid();
        welten.Add(FM.currentworldname);
    }

    protected GameObject Neu(string name)
    {
        GameObject go = new GameObject(name);
        objekte.Add(go);
        return go;
    }

    protected T Block<T>(float x, float y, float z) where T : Component, new()
    {
        GameObject block = Neu(typeof(T).Name);
        block.transform.position = new Vector3(x + 0.5f, y + 0.5f, z + 0.5f);
        return block.AddComponent<T>();
    }

    protected Kabel NeuesKabel(float x, float y, float z)
    {
        Kabel kabel = Block<Kabel>(x, y, z);
        // The arms are indexed 0 to 5 in the order that PowerTests' Arme reads.
        kabel.Outputs = Enumerable.Range(0, 6).Select(i => Neu("Arm " + i)).ToArray();
        return kabel;
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.RunFrame();
        }
    }

    public void Dispose()
    {
        // Objects are destroyed in reverse order, so the latest created go first.
        foreach (GameObject go in Enumerable.Reverse(objekte))
        {
            UnityEngine.Object.Destroy(go);
        }
        // The filter skips worlds that never got a folder.
        foreach (string welt in welten.Where(w => Directory.Exists(Path.Combine("Worlds", w))))
        {
            Directory.Delete(Path.Combine("Worlds", welt), true);
        }
    }
}
