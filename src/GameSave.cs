/*
 * Serializable snapshot of progress: the saved profile, level index, current question id, branch
 * text and step within the level, which the constructor takes from _currentStep.
 */
using UnityEngine;

[System.Serializable]
public class GameSave
{
    public Profile_Save Profile_Save;
    public int LevelIndex;
    public string QuestionID;
    public string Branch;

    public int Level_Progress;

    public GameSave(Profile_Save _profileSave, int levelIndex, string _QuestionID, string _branch, int _currentStep)
    {
        Profile_Save = _profileSave;
        LevelIndex = levelIndex;
        QuestionID = _QuestionID;
        Branch = _branch;
        Level_Progress = _currentStep;
        

    }
}
