using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Keeps the results of each finished game in a file of its own, numbered by the PlayerPrefs key
/// Save_Index.
/// </summary>
public static class Save_Profile
{
    static string ResultsPath
    {
        get { return Path.Combine(Application.persistentDataPath, "Results"); }
    }

    /// <summary>
    /// Removes every stored result and starts the numbering again.
    /// </summary>
    public static void ResetSaves()
    {
        if (Directory.Exists(ResultsPath))
            Directory.Delete(ResultsPath, true);

        PlayerPrefs.SetInt("Save_Index", 0);
    }

    public static void Save_Results(Profile profile)
    {
        // Profile_Save numbers itself one higher than the index passed in.
        Profile_Save save = new Profile_Save(profile, PlayerPrefs.GetInt("Save_Index"));

        Directory.CreateDirectory(ResultsPath);
        BinaryFormatter formatter = new BinaryFormatter();
        using (FileStream stream = new FileStream(Path.Combine(ResultsPath, "result_" + save.index + ".save"), FileMode.Create))
        {
            formatter.Serialize(stream, save);
        }

        PlayerPrefs.SetInt("Save_Index", save.index);
    }
}
