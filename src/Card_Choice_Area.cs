/*
 * Shows one choice's highlight and text while the parent Card_Controller reports the card is being
 * dragged and has a choice. SetText stores the text beforehand, and HideChoice turns the highlight
 * off.
 */
using UnityEngine;

public class Card_Choice_Area : MonoBehaviour
{
    public MyChoice choice;
    private Card_Controller card_Controller;
    string choice_info;

    [SerializeField] private GameObject Choice_Image;
    [SerializeField] Sprite Text_Sprite;

    [SerializeField] Color32 text_Color;

    public delegate void MyChoice();

    private void Awake()
    {
        // Found once in Awake, so this area must sit under a Card_Controller.
        card_Controller = GetComponentInParent<Card_Controller>();
    }

    public void SetText(string text)
    {
        choice_info = text;
    }

    public void CardChoice()
    {
        if (card_Controller.card_Dragging && card_Controller.HasChoice)
        {
            Choice_Image.SetActive(true);
            card_Controller.ShowChoiceText(choice_info, text_Color, Text_Sprite);
        }
    }

    public void HideChoice()
    {
        Choice_Image.SetActive(false);
    }

}
