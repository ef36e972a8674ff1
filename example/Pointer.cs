// Plays the engine's input module: turns the player's commands into the clicks, typing, dropdown
// picks and drags that Unity's EventSystem would deliver to the object under the pointer.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Pointer
{
    /// <summary>Runs one typed command; returns what it has to say, or null.</summary>
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        switch (words.FirstOrDefault())
        {
            case "click": return Click(rest);
            case "type" when words.Length > 1: return Type(words[1], words.Length > 2 ? words[2] : "");
            case "pick" when words.Length > 2: return Pick(words[1], words[2]);
            case "swipe" when rest == "left" || rest == "right": return Swipe(rest == "right" ? 100 : -100);
            case "drag" when words.Length > 2: return Drag(words[1], words[2]);
            case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Host.Run(seconds);
                return null;
            case "show": return null;
            default: return "commands: click NAME, type NAME TEXT, pick NAME OPTION, swipe left|right, drag PIECE SLOT, wait SECONDS, show";
        }
    }

    public static string Click(string name)
    {
        Button button = Topmost<Button>(name);
        if (button == null) return "there is no " + name + " to click";
        if (!button.interactable) return name + " is not interactable";
        Deliver(() => button.onClick.Invoke());
        return null;
    }

    public static string Type(string name, string text)
    {
        TMP_InputField field = Topmost<TMP_InputField>(name);
        if (field == null) return "there is no " + name + " to type into";
        field.text = text;
        return null;
    }

    public static string Pick(string name, string option)
    {
        TMP_Dropdown dropdown = Topmost<TMP_Dropdown>(name);
        if (dropdown == null) return "there is no " + name + " to pick from";
        Send<IPointerDownHandler>(dropdown.gameObject, handler => handler.OnPointerDown(new PointerEventData { pointerEnter = dropdown.gameObject }));
        int index = dropdown.options.FindIndex(data => data.text == option);
        if (index < 0) return name + " has no option " + option;
        dropdown.value = index;
        return null;
    }

    /// <summary>Drags the topmost story or tutorial card sideways, a tenth of the distance a frame.</summary>
    public static string Swipe(float distance)
    {
        MonoBehaviour card = Object.FindObjectsOfType<MonoBehaviour>().LastOrDefault(c => c is DragDrop || c is Tutotial_DragAndDrop);
        if (card == null || !TakesPointer(card.gameObject)) return "there is no card to swipe";
        return Move(card.gameObject, new Vector3(distance, 0, 0), null);
    }

    /// <summary>Drags a piece onto an object: begin drag, drag, drop on it, end drag with it under the pointer.</summary>
    public static string Drag(string pieceName, string targetName)
    {
        Transform piece = Object.FindObjectsOfType<Transform>().LastOrDefault(t => t.name == pieceName && t.GetComponent<IDragHandler>() != null);
        Transform target = Object.FindObjectsOfType<Transform>().LastOrDefault(t => t.name == targetName);
        if (piece == null || !TakesPointer(piece.gameObject)) return "there is no piece " + pieceName + " to drag";
        if (target == null) return "there is no " + targetName + " to drop on";
        return Move(piece.gameObject, target.position - piece.position, target.gameObject);
    }

    static string Move(GameObject dragged, Vector3 distance, GameObject target)
    {
        PointerEventData data = new PointerEventData { position = dragged.transform.position, pointerEnter = dragged };
        Send<IBeginDragHandler>(dragged, handler => handler.OnBeginDrag(data));
        for (int step = 0; step < 10; step++)
        {
            data.delta = distance * 0.1f;
            data.position += data.delta;
            Send<IDragHandler>(dragged, handler => handler.OnDrag(data));
            Host.Run(Host.FrameTime);
        }
        data.pointerEnter = target;
        if (target != null) Send<IDropHandler>(target, handler => handler.OnDrop(data));
        Send<IEndDragHandler>(dragged, handler => handler.OnEndDrag(data));
        return null;
    }

    static T Topmost<T>(string name) where T : Component =>
        Object.FindObjectsOfType<T>().LastOrDefault(c => c.name == name && TakesPointer(c.gameObject));

    /// <summary>As in Unity: an Image with raycastTarget off, or a CanvasGroup on or above it that does
    /// not block raycasts, lets the pointer through.</summary>
    static bool TakesPointer(GameObject go)
    {
        Image image = go.GetComponent<Image>();
        if (image != null && (!image.raycastTarget || !image.enabled)) return false;
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.GetComponent<CanvasGroup>() is CanvasGroup group && !group.blocksRaycasts) return false;
        return true;
    }

    static void Send<T>(GameObject go, Action<T> call)
    {
        foreach (T handler in go.GetComponents<T>()) Deliver(() => call(handler));
    }

    /// <summary>The event system logs what a handler throws, as Unity does, and goes on.</summary>
    static void Deliver(Action call)
    {
        try { call(); }
        catch (Exception e) { Debug.LogException(e); }
    }
}
