using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Keeps one saved game, rewritten after each card; a finished game deletes it.
/// </summary>
public static class Save_System
{
    static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "game.save"); }
    }

    public static void Save_Game(Profile profile, int levelIndex, string questionID, string branch, int step)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        using (FileStream stream = new FileStream(SavePath, FileMode.Create))
        {
            formatter.Serialize(stream, new GameSave(new Profile_Save(profile), levelIndex, questionID, branch, step));
        }
    }

    /// <summary>
    /// Returns null when there is no saved game.
    /// </summary>
    public static GameSave LoadGame()
    {
        if (!File.Exists(SavePath))
            return null;

        BinaryFormatter formatter = new BinaryFormatter();
        using (FileStream stream = new FileStream(SavePath, FileMode.Open))
        {
            return formatter.Deserialize(stream) as GameSave;
        }
    }

    public static void DeleteSave()
    {
        File.Delete(SavePath);
    }
}
