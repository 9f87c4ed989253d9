/// <summary>
/// Names four stages of game flow, from MainMenu to Restart.
/// </summary>
public enum GameFlowState { MainMenu, MakingChoice, PlayingOutcome, Restart }
