using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One storyboard of the level: its depth and the scenarios it plays in order.
/// </summary>
public class StoryboardBehaviour : MonoBehaviour {
    public enum StoryboardState { Start, OnePlayer, TwoPlayer, ThreePlayer, FourPlayer, FivePlayer, NumberOfStates }

    public StoryboardState State;
    public List<ScenarioBehaviour> Scenarios = new List<ScenarioBehaviour> ();
}
