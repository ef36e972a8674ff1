// The start: loads the game's scene and plays it from commands typed on standard input, one a line.
using System;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Scene.Load();
        Host.Run(2);
        Console.Write(Screen());
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            string reply = Pointer.Command(line);
            if (reply != null) Console.WriteLine(reply);
            if (line.Trim() != "show") Host.Run(2);
            if (!Host.Quit) Console.Write(Screen());
        }
    }

    /// <summary>What is on screen: texts, fields, buttons, the progress bar, badges and the sounds since last time.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("----------------------------------------\n");
        foreach (TMP_Text text in Object.FindObjectsOfType<TMP_Text>().Where(text => text.text != ""))
            screen.Append(text.name).Append(": ").AppendLine(text.text.Replace("\n", "\n    "));
        foreach (TMP_InputField field in Object.FindObjectsOfType<TMP_InputField>())
            screen.AppendLine($"[{field.name}]: {field.text}");
        foreach (TMP_Dropdown dropdown in Object.FindObjectsOfType<TMP_Dropdown>())
            screen.AppendLine($"[{dropdown.name}]: {dropdown.options[dropdown.value].text} (options: {string.Join(", ", dropdown.options.Select(option => option.text))})");
        Image[] images = Object.FindObjectsOfType<Image>();
        screen.AppendLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(button => button.name + (button.interactable ? "" : " (not interactable)"))));
        foreach (Image bar in images.Where(image => image.name == "ProgressBar"))
            screen.AppendLine($"progress: {bar.fillAmount:0.##}");
        if (images.Any(image => image.name == "Warning")) screen.AppendLine("warning: an unlocked tool has no badge yet");
        screen.AppendLine("badges: " + string.Join(", ", images.Where(image => image.name == "Badge").Select(badge => badge.transform.parent.name)));
        screen.AppendLine("sounds: " + string.Join(", ", Host.Played));
        Host.Played.Clear();
        return screen.ToString();
    }
}
