/*
 * Serializable holder for a scenario's waiting, action and timeout subtitle messages.
 */
using System;

[System.Serializable]
public class ScenarioSubtitles {
    public string WaitingForPlayerMessage = string.Empty;
    public string ActionMessage = string.Empty;
    public string TimeoutMessage = string.Empty;
}
