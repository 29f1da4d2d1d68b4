/*
 * A trigger zone that shows a tooltip when something enters and tracks whether anything is inside.
 * It offers several ways to load a scene, and each one first records the target in
 * GlobalData.currentScene. CheckTransition and FinishedShopTransition act only while the zone is
 * occupied and load through GameManager's LoadingScene, while changeScene, DoTransition and
 * GoToRound call SceneManager directly. GoToRound also banks spell pages, diverts wave 10 to the
 * boss scene and updates the best score before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class SceneTransition : MonoBehaviour
{
    /// <summary>
    /// Target build index. GoToRound may overwrite it with the boss scene, and the new value stays
    /// for later calls.
    /// </summary>
    [SerializeField] public int sceneNum;
    [SerializeField] public GameObject toolTip;
    [SerializeField] public string TitleText;
    [SerializeField] public string InfoText;
    /// <summary>
    /// True while a collider is inside the trigger. CheckTransition and FinishedShopTransition act
    /// only when it is set.
    /// </summary>
    private bool OnTransition;

    /// <summary>
    /// Records the index in GlobalData.currentScene before handing it to SceneManager.LoadScene.
    /// </summary>
    public void changeScene(int sceneNumber)
    {
        GlobalData.Instance.currentScene = sceneNumber;
        SceneManager.LoadScene(sceneNumber);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Set for any collider, with no tag or layer check.
        OnTransition = true;

        if (this.toolTip != null)
        {
            GameObject toolTipTitle = this.toolTip.transform.GetChild(0).gameObject; //Title is index 0
            GameObject toolTipDescription = this.toolTip.transform.GetChild(1).gameObject; //Description is index 1

            toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = TitleText;
            toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = InfoText;
            this.toolTip.SetActive(true);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (this.toolTip != null)
        {
            this.toolTip.SetActive(false);
        }
            // Cleared on any exit, even if another collider is still inside.
            this.OnTransition = false;
    }

    public void CheckTransition()
    {
        if (this.OnTransition == true)
        {
            // Advances the wave and loads through GameManager's LoadingScene rather than through
            // SceneManager directly.
            GlobalData.Instance.currentWave += 1;
            GlobalData.Instance.currentScene = sceneNum;
            Singleton<GameManager>.Instance.LoadingScene.LoadScene(sceneNum);
        }
    }

    public void FinishedShopTransition()
    {
        // Same as CheckTransition but leaves currentWave unchanged.
        if (this.OnTransition == true)
        {
            GlobalData.Instance.currentScene = sceneNum;
            Singleton<GameManager>.Instance.LoadingScene.LoadScene(sceneNum);
        }
    }

    public bool CheckIfOnTransition()
    {
        return this.OnTransition;
    }

    public void DoTransition()
    {
        // Loads without checking OnTransition or changing the wave.
        GlobalData.Instance.currentScene = sceneNum;
        SceneManager.LoadScene(sceneNum);
    }

    public void DisableActive()
    {
        this.gameObject.SetActive(false);
    }

    public void Setactive()
    {
        this.gameObject.SetActive(true);
    }

    public void GoToRound()
    {
        // Banks this round's possible pages into the current totals for all five schools, then
        // zeroes them so they are not added twice.
        GlobalData.Instance.numberOfCurrentDarkPages += GlobalData.Instance.numberOfPossibleDarkPages;
        GlobalData.Instance.numberOfCurrentPoisonPages += GlobalData.Instance.numberOfPossiblePoisonPages;
        GlobalData.Instance.numberOfCurrentFirePages += GlobalData.Instance.numberOfPossibleFirePages;
        GlobalData.Instance.numberOfCurrentIcePages += GlobalData.Instance.numberOfPossibleIcePages;
        GlobalData.Instance.numberOfCurrentLightningPages += GlobalData.Instance.numberOfPossibleLightningPages;
        GlobalData.Instance.numberOfPossibleDarkPages = 0;
        GlobalData.Instance.numberOfPossiblePoisonPages = 0;
        GlobalData.Instance.numberOfPossibleFirePages = 0;
        GlobalData.Instance.numberOfPossibleIcePages = 0;
        GlobalData.Instance.numberOfPossibleLightningPages = 0;
        // Checked before the wave increments below. At currentWave 9 the coming wave is 10, so the
        // target becomes SpiderQueen whatever sceneNum was.
        if ((GlobalData.Instance.currentWave+1) == 10)
        {
            sceneNum = (int)GameManager.SceneCodes.SpiderQueen;
        }

        // UpdateHighScore runs before currentScene is overwritten, so it scores the scene being
        // left.
        if (sceneNum == (int)GameManager.SceneCodes.MissionSelect)
        {
            UpdateHighScore();
        }
        GlobalData.Instance.currentWave += 1;
        GlobalData.Instance.currentScene = sceneNum;
        SceneManager.LoadScene(sceneNum);
    }

    public void UpdateHighScore()
    {
        // Each area also counts its boss scene. Example: leaving SpiderQueen on normal with
        // CurrentScore 500 and MaxNormalForestScore 400 sets it to 500. A scene or difficulty
        // outside these cases changes nothing, and an equal score leaves the best unchanged.
        if (GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.Forest || GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.SpiderQueen)
        {
            //If on forest level.
            if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.easy)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxEasyForestScore)
                {
                    GlobalData.Instance.MaxEasyForestScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.normal)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxNormalForestScore)
                {
                    GlobalData.Instance.MaxNormalForestScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.hard)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxHardForestScore)
                {
                    GlobalData.Instance.MaxHardForestScore = GlobalData.Instance.CurrentScore;
                }
            }
        }

        // Dungeon and its SkeletonKing boss scene share one set of best scores.
        if (GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.Dungeon || GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.SkeletonKing)
        {
            //If on dungeon level.
            if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.easy)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxEasyDungeonScore)
                {
                    GlobalData.Instance.MaxEasyDungeonScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.normal)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxNormalDungeonScore)
                {
                    GlobalData.Instance.MaxNormalDungeonScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.hard)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxHardDungeonScore)
                {
                    GlobalData.Instance.MaxHardDungeonScore = GlobalData.Instance.CurrentScore;
                }
            }
        }

        // Labratory and its MadScientist boss scene share one set of best scores.
        if (GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.Labratory || GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.MadScientist)
        {
            //If on labratory level.
            if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.easy)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxEasyLabratoryScore)
                {
                    GlobalData.Instance.MaxEasyLabratoryScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.normal)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxNormalLabratoryScore)
                {
                    GlobalData.Instance.MaxNormalLabratoryScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.hard)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxHardLabratoryScore)
                {
                    GlobalData.Instance.MaxHardLabratoryScore = GlobalData.Instance.CurrentScore;
                }
            }
        }

        // BurntCastle and its DragonLord boss scene share one set of best scores.
        if (GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.BurntCastle || GlobalData.Instance.currentScene == (int)GameManager.SceneCodes.DragonLord)
        {
            //If on burnt castle level.
            if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.easy)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxEasyBurntCastleScore)
                {
                    GlobalData.Instance.MaxEasyBurntCastleScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.normal)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxNormalBurntCastleScore)
                {
                    GlobalData.Instance.MaxNormalBurntCastleScore = GlobalData.Instance.CurrentScore;
                }
            }
            else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.hard)
            {
                if (GlobalData.Instance.CurrentScore > GlobalData.Instance.MaxHardBurntCastleScore)
                {
                    GlobalData.Instance.MaxHardBurntCastleScore = GlobalData.Instance.CurrentScore;
                }
            }
        }
    }
}
