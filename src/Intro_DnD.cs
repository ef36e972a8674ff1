/*
 * Holds the intro's draggable card: Awake records its starting local position and parent Intro,
 * ResetCard puts it back upright at that spot, and NextCard forwards to Intro.NextImage.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Intro_DnD : MonoBehaviour, IEndDragHandler, IDragHandler
{
    private Vector3 current_Position;
    private Vector2 original_Pos, last_Position;

    public string direction;
    private bool canDrag = true;
    private RectTransform rectTransform;
    private float dragging_distance;
    private bool tweening;

    private Intro intro;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        intro = GetComponentInParent<Intro>();
        original_Pos = rectTransform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }

    void EndTweening()
    {
        tweening = false;
    }

    public void ResetCard()
    {
        // Intro.NextImage calls this for every slide, so each card starts at the position recorded
        // in Awake.
        rectTransform.localPosition = original_Pos;
        canDrag = true;
        // cancelAll stops every LeanTween tween in the scene, not only this card's.
        LeanTween.cancelAll();
        tweening = false;
        direction = null;
        transform.rotation = Quaternion.identity;
    }

    public void NextCard()
    {
        intro.NextImage();
    }

}
