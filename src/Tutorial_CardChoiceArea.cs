using UnityEngine;

/// <summary>
/// One side of the tutorial card, modelled on Card_Choice_Area; it holds its own choice text.
/// </summary>
public class Tutorial_CardChoiceArea : MonoBehaviour
{
    public MyChoice choice;
    private Tutorial_Card card_Controller;

    [SerializeField][TextArea] private string choice_info;
    [SerializeField] private GameObject Choice_Image;
    [SerializeField] Sprite Text_Sprite;

    [SerializeField] Color32 text_Color;

    public delegate void MyChoice();

    private void Awake()
    {
        card_Controller = GetComponentInParent<Tutorial_Card>();
    }

    /// <summary>
    /// Shows the choice only while the card is being dragged.
    /// </summary>
    public void CardChoice()
    {
        if (card_Controller.card_Dragging)
        {
            CardChoice_Show();
        }
    }

    /// <summary>
    /// Shows the choice whether or not the card is dragged, for the demo swing at start.
    /// </summary>
    public void CardChoice_Show()
    {
        Choice_Image.SetActive(true);
        card_Controller.ShowChoiceText(choice_info, text_Color, Text_Sprite);
    }

    public void HideChoice()
    {
        Choice_Image.SetActive(false);
    }
}
