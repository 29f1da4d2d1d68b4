using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays through the host as a player would: it starts a scene and sends input lines.
/// Saves go to a folder of the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string saves = Path.Combine(Path.GetTempPath(), "wizard-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Application.persistentDataPath = saves;
    }

    /// <summary>A script that threw fails the test, whatever it checked.</summary>
    public void Dispose()
    {
        if (Directory.Exists(saves)) Directory.Delete(saves, true);
        Assert.Empty(Engine.Exceptions);
    }

    protected static void Start(int buildIndex) => Host.Start(buildIndex);

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Handle(line);
    }

    protected static GameObject Obj(string name) => GameObject.Find(name);

    /// <summary>A new game from the main menu, which lands in the hub.</summary>
    protected static void NewGame()
    {
        Start(1);
        Do("MainMenu.NewGameButton", "wait 0.1");
    }

    protected static GameManager Manager => Singleton<GameManager>.Instance;

    /// <summary>From the hub: picks a map (1 dungeon, 2 forest) and a difficulty and starts.</summary>
    protected static void StartMission(int map, int difficulty)
    {
        Do("GameManager.MapSelection " + map, "GameManager.SelectDifficulty " + difficulty, "GameManager.StartSceneMission", "wait 0.3");
    }

    /// <summary>A spider from the round's pool, spawned for wave 1 and put at a point.</summary>
    protected static Enemies Spider(Vector3 position)
    {
        Enemies spider = Manager.Pool.GetObject("Spider").GetComponent<Enemies>();
        spider.Spawn(1);
        spider.transform.position = position;
        return spider;
    }

    protected static string Text(GameObject go) => go.GetComponentInChildren<TMPro.TextMeshProUGUI>().text;

    protected static GlobalData Data => GlobalData.Instance;

    /// <summary>What the game wrote to standard output while the lines ran.</summary>
    protected static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter captured = new StringWriter();
        Console.SetOut(captured);
        try { Do(lines); }
        finally { Console.SetOut(console); }
        return captured.ToString();
    }
}
