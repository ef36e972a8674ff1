/*
 * Runs one level as a chain of cards. Initialize must run first: it wires the pause button, fills
 * the static card table from cards_array and prepares the child Card_Controller. FirstCard and
 * later Next_Card calls then show cards, advance the progress bar and autosave. After a card
 * flagged LastCard, the following Next_Card call ends the level, unlocking a tool and fading in
 * the end pop-up. Instance and the static table hold only the most recently initialized level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelMaster : MonoBehaviour
{
    public static LevelMaster Instance;

    public int CurrentStep; //this level
    [SerializeField] int totalQuestions;
    [SerializeField] Card[] cards_array=new Card[5];
    [SerializeField] Card_Controller card_Controller;
    public delegate void NextStep();
    public NextStep nextStep;

    [SerializeField] GameObject card_GO;
    [SerializeField] Button pauseButton;
    [SerializeField] Button toToolsButton, toStoryButton;
    public Button ToToolsButton { get => toToolsButton; }
    public Button ToStoryButton { get => toStoryButton; }
 
    string currentCard;
    public string CurrentCard { get => currentCard; }

    /// <summary>
    /// Static, so GetCard works without an instance; Initialize clears and refills it, and a
    /// duplicate ID in cards_array makes Add throw.
    /// </summary>
    static Dictionary<string, Card> cards = new Dictionary<string, Card>();
    public bool levelEnded;
    [SerializeField] string toolToUnlock;
    [SerializeField] GameObject levelEndPopUp;
    public bool LastCard, LastLevel;
    //warning stuff
    private Warning_Control warning_Control;

    public void Initialize()
    {
        Instance = this;
        Pause_Panel.Instance.currentLevelMaster = this;
        pauseButton.onClick.AddListener(Pause_Panel.Instance.OpenMenu);

        cards.Clear();

        // Always true right after Clear, so the table is rebuilt on every Initialize.
        if (cards.Count <= 0)
        {
            for (int i = 0; i < cards_array.Length; i++)
            {
                cards.Add(cards_array[i].ID, cards_array[i]);
            }
        }
        GetComponentInChildren<Card_Controller>().Initialize();

        warning_Control = GetComponentInChildren<Warning_Control>(true);

        foreach (Button button in GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => { AudioController.PlaySound("Click"); });
        }
    }

    public void FirstCard()
    {
        Next_Card(cards_array[0].ID);
    }

    public void Next_Card(string card_ID)
    {
        // An unknown ID while LastCard is false does nothing at all.
        if (cards.ContainsKey(card_ID) && !LastCard)
        {
            currentCard = card_ID;
            card_Controller.SetupCard(GetCard(card_ID));
            CurrentStep++;

            // progress bar
            warning_Control.CalculateProgressBar((float)CurrentStep / totalQuestions);
            if (nextStep != null)
            {
                nextStep();
            }

            // Read after the card is shown, so the card flagged LastCard still appears and only
            // the next call takes the finale branch.
            LastCard = cards[card_ID].LastCard;
            // Saves CurrentStep minus one, the count before this card; for the first card that is
            // 0.
            Save_System.Save_Game(Player_Profile.GetProfile(), Game_Controller.Instance.current_Level, CurrentCard, Player_Profile.Branch, CurrentStep-1);
        }
        else if (LastCard)
        {
            warning_Control.CalculateProgressBar(1);
            StartFinale();
            AudioController.PlaySound("Congratulations");
        }
    }

    public void OpenResultsPanel()
    {
        Game_Controller.Instance.NextLevel();
        Destroy(this.gameObject);
    }

    public static Card GetCard(string card_ID)
    {
        // Throws KeyNotFoundException for an ID that Initialize did not load.
        return cards[card_ID];
    }

    public void StartFinale()
    {
        levelEnded = true;
        Player_Profile.AddTool(toolToUnlock);
        FadePanel(levelEndPopUp, 0.5f, 1);
        toToolsButton.interactable = false;
        toStoryButton.interactable = true;
        card_GO.SetActive(false);
        warning_Control.progressBar.gameObject.SetActive(false);
    }

    public void EndLevel()
    {
        OpenResultsPanel();
    }

    public void FadePanel(GameObject panel, float duration, float alphaValue)
    {
        panel.SetActive(true);
        StartCoroutine(Fade(panel, duration, alphaValue));
    }

    IEnumerator Fade(GameObject panel, float duration, float alphaValue)
    {
        CanvasGroup canvasGroup = panel.GetComponent<CanvasGroup>();

        while (canvasGroup.alpha != alphaValue)
        {
            // Each frame alpha moves by Time.deltaTime/duration, and MoveTowards lands exactly on
            // the target, so the loop ends; with duration 0.5, alpha goes from 0 to 1 in half a
            // second. The panel needs a CanvasGroup, and the fade halts if this object is
            // disabled.
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, alphaValue, Time.deltaTime / duration);
            yield return null;
        }
    }

    public void SkipTraining(GameObject nextLevel_Panel)
    {
        ReturnFromStory();
        if (levelEnded)
        {
            nextLevel_Panel.SetActive(true);
        }

    }

    public void ReturnFromStory()
    {
        // The tools button stays usable only until the level has ended.
        if (!levelEnded)
            toToolsButton.interactable = true;
        else
            toToolsButton.interactable = false;
    }
}
