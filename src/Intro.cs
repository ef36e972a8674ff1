/*
 * Steps an intro slideshow: each NextImage call shows the next card's text and sprite and resets
 * the draggable card, and the call after the last card hides the intro and opens the level canvas.
 * Awake registers the first instance as Instance and hides the object, so Start's click-sound
 * wiring runs only once the object is first activated.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Intro : MonoBehaviour
{
    [SerializeField] Intro_card[] intro_Cards;

    [System.Serializable]
    class Intro_card
    {
        [TextArea] public string _Text;
        public Sprite _Sprite;
    }
    [SerializeField] Image shownImage;
    [SerializeField] TMP_Text _Text;
    int index = 0;

    public GameObject level_Canvas;

    // Drag and Drop
    Intro_DnD intro_DnD;
    public static Intro Instance;


    void Awake()
    {
        intro_DnD = GetComponentInChildren<Intro_DnD>();
        if (Instance == null)
            Instance = this;

        gameObject.SetActive(false);
    }

    private void Start()
    {
        foreach (Button button in GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() => { AudioController.PlaySound("Click"); });
        }
    }

    public void NextImage()
    {
        // With three cards, calls one to three show cards 0 to 2 and the fourth closes the intro;
        // index goes back to 0 so reopening restarts the slides.
        if (index >= intro_Cards.Length)
        {
            level_Canvas.SetActive(true);
            gameObject.SetActive(false);
            index = 0;
        }
        else
        {
            _Text.text = intro_Cards[index]._Text;
            shownImage.sprite = intro_Cards[index]._Sprite;
            intro_DnD.ResetCard();
            index++;
        }
        AudioController.PlaySound("Click");
    }
}
