/// <summary>
/// Names two kinds of scenario outcome: Action and Timeout.
/// </summary>
public enum ScenarioOutcomeType { Action, Timeout }
