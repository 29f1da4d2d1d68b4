using UnityEngine;
using UnityEngine.SceneManagement;
using static Build;

/// <summary>The scene builders, one for each build index that the scripts load.</summary>
static class Scenes
{
    public static void Register()
    {
        SceneManager.Register((int)GameManager.SceneCodes.StartMenu, MainMenu);
        SceneManager.Register((int)GameManager.SceneCodes.MissionSelect, Hub.Build);
        Round.Register();
        Shop.Register();
    }

    /// <summary>
    /// Scene 1: the main panel and its five sub-panels, the Load object, and GlobalData, which
    /// stays for the rest of the game.
    /// </summary>
    static void MainMenu()
    {
        Obj<GlobalData>("GlobalData");
        MainMenu menu = Obj<MainMenu>("MainMenu");
        Set(menu, "mainMenu", Obj("MainPanel", menu.gameObject));
        Set(menu, "optionsMenu", Obj("OptionsMenu", menu.gameObject, false));
        Set(menu, "creditsMenu", Obj("CreditsMenu", menu.gameObject, false));
        Set(menu, "StoryMenu", Obj("StoryMenu", menu.gameObject, false));
        Set(menu, "ResetDataMenu", Obj("ResetDataMenu", menu.gameObject, false));
        Set(menu, "Load", Obj<LoadGame>("Load").gameObject);
    }
}
