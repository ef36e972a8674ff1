/*
 * Moves the game between its menu panels and level prefabs. Awake sets the static Instance and
 * adds a click sound to every button in the five panels, hidden ones too. Each Open method
 * activates this object, shows one panel and hides the other three of results, team role, profile
 * creation and pause, then resets the level counter. NextLevel and LoadGame share current_Level as
 * the index of the next entry in levels to load from Resources. Once every level has been played,
 * NextLevel deletes the saved game and shows the results.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_Controller : MonoBehaviour
{
    public GameObject Create_Profile_Panel;
    public GameObject ShowResults_Panel;
    public GameObject Team_Role_Panel;
    public GameObject PausePanel;
    public GameObject MainMenu_Panel;
    public static Game_Controller Instance;
    public GameObject Level_Prefab;

    /// <summary>
    /// Resource paths of the level prefabs, in play order. Its length is the number of levels
    /// NextLevel plays.
    /// </summary>
    [SerializeField] private string[] levels = new string[2];

    private void Start()
    {
        // The object is hidden after Awake has wired the buttons. It stays hidden until an Open
        // method activates it.
        gameObject.SetActive(false);
    }

    public int current_Level;

    public void Awake()
    {
        Instance = this;

        // With no "Save_Index" key, the saved profiles are reset before first use.
        if (!PlayerPrefs.HasKey("Save_Index"))
        {
            Save_Profile.ResetSaves();
        }

        // Passing true includes inactive children, so buttons on hidden panels get the sound too.
        foreach (var button in Create_Profile_Panel.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => AudioController.PlaySound("Click"));
        }


        foreach (var button in ShowResults_Panel.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => AudioController.PlaySound("Click"));
        }

        foreach (var button in Team_Role_Panel.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => AudioController.PlaySound("Click"));
        }

        foreach (var button in PausePanel.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => AudioController.PlaySound("Click"));
        }

        foreach (var button in MainMenu_Panel.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => AudioController.PlaySound("Click"));
        }
    }

    private void OnEnable()
    {
        // Each time the object is reactivated, play restarts from the first level.
        ResetLevels();
    }

    public void OpenCreateProfile()
    {
        gameObject.SetActive(true);
        ShowResults_Panel.SetActive(false);
        Team_Role_Panel.SetActive(false);
        Create_Profile_Panel.SetActive(true);
        PausePanel.SetActive(false);
        // A new game starts from the first level, also when this object stayed active since the last one.
        ResetLevels();
    }

    public void OpenResultsPanel()
    {
        Results.Instance.SetStats(Player_Profile.GetProfile());
        Save_Profile.Save_Results(Player_Profile.GetProfile());
        gameObject.SetActive(true);
        ShowResults_Panel.SetActive(true);
        Team_Role_Panel.SetActive(false);
        Create_Profile_Panel.SetActive(false);
        PausePanel.SetActive(false);
        ResetLevels();
    }

    /// <summary>
    /// Shows the stats of a stored save without saving anything.
    /// </summary>
    public void OpenResultsPanel(Profile_Save save)
    {
        Results.Instance.SetStats(save.ToProfile());
        gameObject.SetActive(true);
        ShowResults_Panel.SetActive(true);
        Team_Role_Panel.SetActive(false);
        Create_Profile_Panel.SetActive(false);
        PausePanel.SetActive(false);
        ResetLevels();
    }


    public void NextLevel()
    {
        // With two levels, calls at current_Level 0 and 1 load levels[0] and levels[1], and the
        // third call reaches the else branch.
        if (current_Level < levels.Length)
        {
            var level = Instantiate(Resources.Load<GameObject>(levels[current_Level]));
            // Only later levels are activated here. The first keeps the prefab's own active state.
            if (current_Level > 0)
            {
                level.SetActive(true);
            }

            // The counter already points to the following level while this one initialises.
            current_Level++;
            level.GetComponent<LevelMaster>().Initialize();
            level.GetComponent<LevelMaster>().FirstCard();
            Intro.Instance.level_Canvas = level;
        }
        else
        {
            Save_System.DeleteSave();
            OpenResultsPanel();
        }
    }

    public void ResetLevels()
    {
        current_Level = 0;
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void Level_End()
    {
        Save_Profile.Save_Results(Player_Profile.GetProfile());
    }
    
    public void ResetSaves()
    {
        Save_Profile.ResetSaves();
    }
    
    public void LoadGame()
    {
        var gamesave = Save_System.LoadGame();
        if (gamesave!=null)
        {
            // LevelIndex counts from 1. A LevelIndex of 2 reloads levels[1] and leaves
            // current_Level at 2, so NextLevel continues with levels[2].
            current_Level = gamesave.LevelIndex-1;
            Instance = this;
            Player_Profile.SetProfile(gamesave.Profile_Save.ToProfile(), gamesave.Branch);
            var level = Instantiate(Resources.Load<GameObject>(levels[current_Level]));
            current_Level++;
            level.SetActive(true);
            MainMenu_Panel.SetActive(false);
            level.GetComponent<LevelMaster>().Initialize();
            // The saved step is set after Initialize, and Next_Card resumes at the saved question
            // instead of calling FirstCard.
            level.GetComponent<LevelMaster>().CurrentStep = gamesave.Level_Progress;
            level.GetComponent<LevelMaster>().Next_Card(gamesave.QuestionID);
        }

    }

    /// <summary>
    /// The parameter hides the component's own gameObject. The button passed in goes to
    /// AudioController.
    /// </summary>
    public void SoundButton(GameObject gameObject)
    {
        AudioController.Instance.SoundButton(gameObject);
    }
    
    public void SFXButton(GameObject gameObject)
    {
        AudioController.Instance.SoundFXButton(gameObject);
    }
}
