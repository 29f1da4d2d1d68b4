/*
 * Drives the main menu scene, build index 1. New Game resets progress and moves to the hub. Load
 * Game fails without a save, restores every saved value when one exists, and refuses a file
 * holding something other than a Save. The menu panels open and close in turn, and Quit is
 * checked. Tests that change scene first register an empty builder for the target index, so the
 * load records LoadedScene without building that scene.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void NewGameResetsProgressAndGoesToTheHub()
    {
        Start(1);
        SceneManager.Register(2, () => { });
        Data.Luck = 7;
        Data.Money = 300;
        Data.SelectedSpellindex3 = 5;
        Data.PoisonNovaRune1Unlocked = true;
        Data.numberOfCurrentFirePages = 40;

        Do("MainMenu.NewGameButton");

        // Values set beforehand are reset, and the spell slots return to 0, 1 and -1.
        Assert.Equal(0, Data.Luck);
        Assert.Equal(0, Data.Money);
        Assert.Equal(0, Data.SelectedSpellindex1);
        Assert.Equal(1, Data.SelectedSpellindex2);
        Assert.Equal(-1, Data.SelectedSpellindex3);
        Assert.False(Data.PoisonNovaRune1Unlocked);
        Assert.Equal(0, Data.numberOfCurrentFirePages);
        Assert.Equal(2, Data.currentScene);
        Assert.Equal(2, SceneManager.LoadedScene);
    }

    [Fact]
    public void LoadGameWithoutASaveStaysInTheMenu()
    {
        Start(1);
        Assert.Contains("No game saved!", Output("MainMenu.LoadGame"));
        Assert.Equal(1, SceneManager.LoadedScene);
    }

    [Fact]
    public void LoadGameRestoresEverySavedValueAndTheSavedScene()
    {
        Start(1);
        SceneManager.Register(3, () => { });
        // Each saved field gets a distinct value from its position, the data is saved, then every
        // field is cleared, so the load must bring each one back.
        int n = 0;
        foreach (FieldInfo f in typeof(Save).GetFields())
            Set(GlobalField(f), ++n);
        Data.currentScene = 3;
        new GameObject("Save").AddComponent<SaveGame>().SaveGameData();
        foreach (FieldInfo f in typeof(Save).GetFields())
            Set(GlobalField(f), 0);

        Do("MainMenu.LoadGame");

        n = 0;
        foreach (FieldInfo f in typeof(Save).GetFields())
        {
            FieldInfo g = GlobalField(f);
            // The first field is expected as 3, the scene set before saving, not as its position.
            object expected = ++n == 1 ? 3 : Value(g.FieldType, n);
            Assert.True(expected.Equals(g.GetValue(Data)), g.Name);
        }
        Assert.Equal(3, SceneManager.LoadedScene);

        // A save file that holds anything but a Save is refused before it is built.
        using (var file = System.IO.File.Create(Application.persistentDataPath + "/gamesave.save"))
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new System.Collections.ArrayList());
        LoadGame load = new GameObject("Load").AddComponent<LoadGame>();
        Assert.Throws<System.Runtime.Serialization.SerializationException>(() => load.LoadGameData());
    }

    [Fact]
    public void PanelsOpenAndCloseOneAtATimeAndQuitEnds()
    {
        Start(1);
        GameObject main = Obj("MainPanel");
        (string show, string close, string panel)[] pairs =
        {
            ("Play", "CloseStoryMenu", "StoryMenu"), ("Options", "CloseOptionsMenu", "OptionsMenu"),
            ("Credits", "CloseCreditsMenu", "CreditsMenu"), ("ShowNewGameScreen", "CloseNewGameScreen", "ResetDataMenu"),
        };
        foreach (var (show, close, panel) in pairs)
        {
            // Each show hides the main panel and brings up its own; the matching close hides that
            // panel and shows the main one again.
            Do("MainMenu." + show);
            Assert.False(main.activeSelf);
            GameObject shown = Obj(panel);
            Assert.NotNull(shown);
            Do("MainMenu." + close);
            Assert.True(main.activeSelf);
            Assert.False(shown.activeSelf);
        }
        Do("MainMenu.Quit");
        Assert.True(Engine.QuitRequested);
    }

    /// <summary>
    /// Save spells some names PoisonNove where GlobalData has PoisonNova, so the name is mapped to
    /// pair the fields.
    /// </summary>
    static FieldInfo GlobalField(FieldInfo saveField) =>
        typeof(GlobalData).GetField(saveField.Name.Replace("PoisonNove", "PoisonNova"));

    static void Set(FieldInfo f, int n) => f.SetValue(Data, Value(f.FieldType, n));

    /// <summary>
    /// By field type, n = 4 gives false for a bool, "s4" for a string, 4.5 for a float and 4
    /// otherwise.
    /// </summary>
    static object Value(System.Type type, int n) =>
        type == typeof(bool) ? n % 2 == 1 : type == typeof(string) ? "s" + n : type == typeof(float) ? n + 0.5f : (object)n;
}
