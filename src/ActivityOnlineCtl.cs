using System;
using System.Collections.Generic;

/// <summary>
/// Asks the activity server which activities run and keeps the answer.
/// </summary>
public class ActivityOnlineCtl : MonoSingleton<ActivityOnlineCtl>
{
    public List<int> RunningActivities = new List<int>();

    public void CheckActivityState(Action onAnswer)
    {
        ActivityServer.Ask(running =>
        {
            RunningActivities = running;
            onAnswer();
        });
    }
}
