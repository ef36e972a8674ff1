/*
 * Uses the master's all-pieces-correct test but only updates Correct, without the delegate,
 * continue button, end panel or sound.
 */
using UnityEngine;

public class Drag_And_Drop_SubMaster : DragAndDop_Master
{
    
    protected override void Awake()
    {
        base.Awake();
    }

    public override void CheckIfCorrect()
    {
        correct = true;

        for (int i = 0; i < dragNDrops.Length; i++)
        {
            if (!dragNDrops[i].correctPosition)
            {
                correct = false;
                break;
            }
        }
    }
}
