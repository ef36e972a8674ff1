using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial's card, modelled on Card_Controller: a swipe to either side flies the card off, then
/// the tutorial canvas is destroyed and the intro is shown.
/// </summary>
public class Tutorial_Card : MonoBehaviour
{
    [SerializeField] private TMP_Text choice_Show;
    [SerializeField] private Image TextImage;
    [SerializeField] private Sprite original_Text_Sprite;
    [SerializeField] private RectTransform subcard;
    private Color32 original_text_Color = new Color32(133, 255, 255, 255);
    private Vector2 startPos;

    public bool card_Dragging;
    public bool ChoiceTaken;

    /// <summary>
    /// Index 0 is the right area and index 1 the left one, as in Card_Controller.
    /// </summary>
    private void Awake()
    {
        Tutorial_CardChoiceArea[] choice_areas = GetComponentsInChildren<Tutorial_CardChoiceArea>();
        startPos = subcard.anchoredPosition;

        choice_areas[1].choice += Hide_Card_Left;
        choice_areas[0].choice += Hide_Card_Right;
    }

    public void Hide_Card_Right()
    {
        Hide_Card(1);
    }

    public void Hide_Card_Left()
    {
        Hide_Card(-1);
    }

    private void Hide_Card(int side)
    {
        AudioController.PlaySound("Whoosh");
        ChoiceTaken = true;

        LeanTween.move(subcard, new Vector2(startPos.x + side * 2500, 0), 1);
        LeanTween.rotateAroundLocal(subcard, Vector3.forward, -side * 360, 1);

        StartCoroutine(EndTutorial());
    }

    /// <summary>
    /// Waits for the one second fly-off, then hands over to the intro, which needs NextImage to fill in
    /// its first card.
    /// </summary>
    IEnumerator EndTutorial()
    {
        yield return new WaitForSeconds(1f);

        Intro.Instance.gameObject.SetActive(true);
        Intro.Instance.NextImage();
        Destroy(gameObject);
    }

    public void ShowChoiceText(string text, Color32 color, Sprite background_Sprite)
    {
        TextImage.sprite = background_Sprite;
        choice_Show.color = color;
        choice_Show.text = text;
    }

    public void ResetChoiceText()
    {
        choice_Show.text = "swipe the card";
        choice_Show.color = original_text_Color;
        TextImage.sprite = original_Text_Sprite;
    }
}
