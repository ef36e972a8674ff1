/*
 * Drives one swipeable story card. Initialize wires the two choice areas. SetupCard loads a Card's
 * sprite and text and makes it either a two-way choice card or a plain text card with a next
 * button. Index 1 of choice_areas is the left side and index 0 the right. A swipe fires that
 * side's choice delegate, which first runs Choice_Left or Choice_Right to apply stat changes and
 * set Player_Profile.Branch. It then runs the hide handler, which flies the card away and, after
 * one second, asks LevelMaster for the next card. Initialize must run before SetupCard, since
 * image and choice_areas are only assigned there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Card_Controller : MonoBehaviour
{

    //Txt display
    [SerializeField] private TMP_Text mainText;
    [SerializeField] private TMP_Text mainText_sec;
    /// <summary>
    /// Default colour of the choice prompt, restored by ResetChoiceText and by the one-argument
    /// ShowChoiceText.
    /// </summary>
    private Color32 original_text_Color = new Color32(133, 255, 255, 255);
    [SerializeField] private TMP_Text choice_Show;
    private Card_Choice_Area[] choice_areas;
    /// <summary>
    /// Resting anchored position of subcard, captured once in Initialize; each new card is put back
    /// here, and swipes fly out relative to its x.
    /// </summary>
    private Vector2 startPos;

    [SerializeField]
    private RectTransform subcard;

    /// <summary>
    /// Set by either hide handler; DragDrop stops counting drag movement once it is true, and
    /// SetupCard clears it for the next card.
    /// </summary>
    public bool ChoiceTaken;


    private Card card;

    public bool card_Dragging;




    public bool HasChoice;
    [SerializeField] private Image TextImage;
    [SerializeField] private Sprite original_Text_Sprite;
    [SerializeField] private Button next_Button;

    /// <summary>
    /// False for text-only cards, and DragDrop then ignores every drag event.
    /// </summary>
    public bool CanDrag;

    public void Initialize()
    {
        image = subcard.GetComponentInChildren<Image>();
        choice_areas = GetComponentsInChildren<Card_Choice_Area>();
        startPos = subcard.anchoredPosition;

        // Subscribed once here, before any hide handler, and SetupCard re-adds the hide handlers
        // each card, so they stay last. Multicast delegates run in the order they were added, so
        // the stat and branch update runs before Hide_Card_* reads Player_Profile.Branch.
        choice_areas[1].choice +=Choice_Left;
        choice_areas[0].choice +=Choice_Right; 
    }
    public virtual void SetupCard(Card _card)
    {
        // ResetCard also stops any pending NextCard coroutine, so a card replaced before its
        // one-second delay does not trigger a second advance.
        ResetCard();
        ResetChoiceText();

        card_Dragging = false;
        ChoiceTaken = false;

        card = _card;
        image.sprite = card.Card_Sprite();  
        mainText.text = card.Title();
        
        // Hide handlers are added again for every card; each removes itself when it fires, and the
        // one that did not fire is removed here, so a card gets exactly one hide per side.
        choice_areas[1].choice -= Hide_Card_Left;
        choice_areas[0].choice -= Hide_Card_Right;
        choice_areas[1].choice += Hide_Card_Left;
        choice_areas[0].choice += Hide_Card_Right;

        subcard.localPosition = startPos;
        subcard.rotation = Quaternion.identity;
        

        // A card counts as a choice card only when its right-side text is non-empty; the left text
        // is not checked.
        if(card.Choice_Right_Text() != null && card.Choice_Right_Text() != "")
        {
            choice_areas[1].SetText(card.Choice_Left_Text());
            choice_areas[0].SetText(card.Choice_Right_Text());

            HasChoice = true;

            mainText.gameObject.SetActive(true);
            mainText_sec.gameObject.SetActive(false);
            next_Button.gameObject.SetActive(false);
            CanDrag = true;
        }

        else
        {
            HasChoice = false;

            // TextImage is hidden for plain cards, and ResetCard turns it back on for the next
            // card.
            TextImage.gameObject.SetActive(false);
            mainText.gameObject.SetActive(false);

            mainText_sec.text = card.Title();
            mainText_sec.gameObject.SetActive(true);
            next_Button.gameObject.SetActive(true);
            CanDrag = false;
        }
    }

    private void ResetCard()
    {
        StopAllCoroutines();

        image.sprite = null;

        mainText.text = "";

        choice_areas[1].SetText("");
        choice_areas[0].SetText("");

        TextImage.gameObject.SetActive(true);
    }

    public void OnDestroy()
    {
        choice_areas[0].choice -= Choice_Right;
        choice_areas[0].choice -= Hide_Card_Right;
        choice_areas[1].choice -= Choice_Left;
        choice_areas[1].choice -= Hide_Card_Left;
    }

    public void Choice_Right()
    {
        AudioController.PlaySound("Whoosh");
        // Stats change only for keys the profile already holds; other keys are skipped without
        // error.
        if (Player_Profile.GetProfile().Stats.ContainsKey(card.Right_cardTraits().Value))
        {
            Player_Profile.GetProfile().Stats[card.Right_cardTraits().Value] += card.Right_cardTraits().Amount;
        }
        if (card.Right_cardTraits().branch.Length > 0)
        {
            Player_Profile.Branch = card.Right_cardTraits().branch;

            // The planet is fixed once: only while none is set, and only when the branch text
            // matches one of these two sentences exactly.
            if (Player_Profile.GetPlanet() == null)
            {
                if (card.Right_cardTraits().branch == "The mission of your team starts and you reach planet XELTIKON that according to data phases major environmental problems.")
                {
                    Player_Profile.SetPlanet("Enviroment");
                }
                else if (card.Right_cardTraits().branch == "The mission of your team starts and you reach planet ANEVILEN that according to data phases major social problems.")
                {
                    Player_Profile.SetPlanet("Social");
                }
            }
        }
    }
    public void Choice_Left()
    {
        AudioController.PlaySound("Whoosh");
        // Mirrors Choice_Right but uses the left-side traits.
        if (Player_Profile.GetProfile().Stats.ContainsKey(card.Left_cardTraits().Value))
        {
            Player_Profile.GetProfile().Stats[card.Left_cardTraits().Value] += card.Left_cardTraits().Amount;
        }
        if (card.Left_cardTraits().branch.Length > 0)
        {
            Player_Profile.Branch = card.Left_cardTraits().branch;

            if (Player_Profile.GetPlanet() == null)
            {
                if (card.Left_cardTraits().branch == "The mission of your team starts and you reach planet XELTIKON that according to data phases major environmental problems.")
                {
                    Player_Profile.SetPlanet("Enviroment");
                }
                else if (card.Left_cardTraits().branch == "The mission of your team starts and you reach planet ANEVILEN that according to data phases major social problems.")
                {
                    Player_Profile.SetPlanet("Social");
                }
            }
        }
    }

    public void Hide_Card_Right()
    {
        // Cancels any earlier NextCard coroutine, so only this swipe's advance is pending.
        StopAllCoroutines();
        



        // Removing itself stops a repeated firing of this side's delegate from starting a second
        // fly-out before SetupCard re-adds it.
        choice_areas[0].choice -= Hide_Card_Right;

        ChoiceTaken = true;
        // Moves along x to startPos.x plus 2500, as the left swipe to minus 2500; both end at y 0.
        LeanTween.move(subcard, new Vector2(startPos.x + 2500, 0), 1);
        LeanTween.rotateAroundLocal(subcard, Vector3.forward, -360,1);

        // When BranchCheck is true, the next card comes from the branch that Choice_Right stored
        // just before; otherwise it comes from the card's fixed right-hand link.
        if (!card.BranchCheck())
        {
            StartCoroutine(NextCard(card.NextCardRight()));
        }
        else
        {
            StartCoroutine(NextCard(Player_Profile.Branch));
        }
    }

    public void Hide_Card_Left()
    {
        StopAllCoroutines();

        choice_areas[1].choice -= Hide_Card_Left;

        ChoiceTaken = true;

        LeanTween.move(subcard, new Vector2(startPos.x - 2500, 0), 1);
        // Spins the opposite way to the right swipe.
        LeanTween.rotateAroundLocal(subcard, Vector3.forward, 360,1);

        if (!card.BranchCheck())
        {
            StartCoroutine(NextCard(card.NextCardLeft()));
        }
        else
        {
            StartCoroutine(NextCard(Player_Profile.Branch));
        }
    }

    /// <summary>
    /// Shows a side's text with its own colour and background; ResetChoiceText undoes all three.
    /// </summary>
    public void ShowChoiceText(string text, Color32 color, Sprite background_Sprite)
    {
        TextImage.sprite = background_Sprite;
        choice_Show.color = color;
        choice_Show.text = text;
    }

    /// <summary>
    /// Keeps the current background sprite and resets only the colour.
    /// </summary>
    public void ShowChoiceText(string text)
    {

        choice_Show.color = original_text_Color;
        choice_Show.text = text;
        
    }

     public void ResetChoiceText()
    {
        choice_Show.text = "swipe the card";
        choice_Show.color = original_text_Color;
        TextImage.sprite = original_Text_Sprite;
        
    }

 IEnumerator NextCard(string Card_ID)
    {
        // The one-second wait matches the one-second fly-out tween, so the next card loads as the
        // old one leaves.
        yield return new WaitForSeconds(1f);

        LevelMaster.Instance.Next_Card(Card_ID);
    }

    /// <summary>
    /// Advances a text-only card using the right-side branch and link; it applies no stat changes
    /// and has no delay or animation.
    /// </summary>
    public void NextCard_Button()
    {



        if (card.Right_cardTraits().branch.Length > 0)
        {
            Player_Profile.Branch = card.Right_cardTraits().branch;
        }

        if (!card.BranchCheck())
        {
            LevelMaster.Instance.Next_Card(card.NextCardRight());
        }
        else
        {
            LevelMaster.Instance.Next_Card(Player_Profile.Branch);
        }
    }

    /// <summary>
    /// Card artwork inside subcard, found in Initialize.
    /// </summary>
    private Image image;
}
