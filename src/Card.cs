using TMPro;
using UnityEngine;

/// <summary>
/// Serializable so cards are edited inline in inspector lists.
/// </summary>
[System.Serializable]
public class Card
{
    [TextArea]
    [SerializeField] public string ID;
    [TextArea]
    [SerializeField] protected string title;

    [SerializeField][TextArea] private string choice_Left; //Texto para a escolha esquerda;
    [SerializeField][TextArea] private string choice_Right; //Texto para a escolha direita;

    [SerializeField] private Sprite card_Sprite;

    [SerializeField] protected CardTraits left_cardTraits;
    [SerializeField] protected CardTraits right_cardTraits;

    [SerializeField] protected string nextCard_Left;
    [SerializeField] protected string nextCard_Right;

    [SerializeField] bool branchCheck;

    /// <summary>
    /// Read-only from code. It is set only in the inspector.
    /// </summary>
    [SerializeField] bool lastCard;
    public bool LastCard
    {
        get { return lastCard; }
    }

    /// <summary>
    /// Funcao para retornar o Titulo da carta
    /// </summary>
    public string Title()
    {
        return title;
    }

    /// <summary>
    /// Funcao para retornar o texto da escolha direita da carta
    /// </summary>
    public string Choice_Right_Text()
    {
        return choice_Right;
    }

    /// <summary>
    /// Funcao para retornar o texto da escolha esquerda da carta
    /// </summary>
    public string Choice_Left_Text()
    {
        return choice_Left;
    }

    /// <summary>
    /// Funcao para retornar o sprite da carta
    /// </summary>
    public Sprite Card_Sprite()
    {
        return card_Sprite;
    }

    /// <summary>
    /// Retorna os efeitos da escolha esquerda
    /// </summary>
    public CardTraits Left_cardTraits()
    {
        return left_cardTraits;
    }

    /// <summary>
    /// Retorna os efeitos da escolha direita
    /// </summary>

    public CardTraits Right_cardTraits()
    {
        return right_cardTraits;
    }

    public bool BranchCheck()
    {
        return branchCheck;
    }  


    public string NextCardRight()
    {
        return nextCard_Right;
    }

    public string NextCardLeft()
    {
        return nextCard_Left;
    }  

    /// <summary>
    /// Holds one choice's effect data and is kept serializable so it nests inside Card.
    /// </summary>
    [System.Serializable]
    public class CardTraits
    {
        public string Value;
        public int Amount;
        public string branch;
    }
}
