using UnityEngine;

/// <summary>
/// Preloads the storyboard of a depth behind the fade, and plays its scenarios in order. The
/// storyboard is at its start again once its last scenario has begun.
/// </summary>
public class ScenarioManager : Singleton<ScenarioManager> {
    StoryboardBehaviour _preloadedStoryboard;
    StoryboardBehaviour _currentStoryboard;
    ScenarioBehaviour _currentScenario;
    int _nextScenarioIndex;

    public ScenarioBehaviour CurrentScenario { get { return _currentScenario; } }

    public void Initialize(){
        _preloadedStoryboard = null;
        _currentStoryboard = null;
        _currentScenario = null;
        _nextScenarioIndex = 0;
    }

    /// <summary>
    /// Finds inactive storyboards too. No storyboard has the depth NumberOfStates.
    /// </summary>
    StoryboardBehaviour FindStoryboard(StoryboardBehaviour.StoryboardState depth){
        foreach (StoryboardBehaviour storyboard in Resources.FindObjectsOfTypeAll<StoryboardBehaviour> ()) {
            if (storyboard.State == depth) {
                return storyboard;
            }
        }
        return null;
    }

    public void Preload(StoryboardBehaviour.StoryboardState depth){
        _preloadedStoryboard = FindStoryboard (depth);
        if (_preloadedStoryboard != null) {
            _preloadedStoryboard.gameObject.SetActive (true);
        }
    }

    public void UnloadPreload(){
        if (_preloadedStoryboard != null) {
            _preloadedStoryboard.gameObject.SetActive (false);
        }
        _preloadedStoryboard = null;
    }

    public void ForceNextScenario(StoryboardBehaviour.StoryboardState depth){
        _currentStoryboard = FindStoryboard (depth);
        _nextScenarioIndex = 0;
        StartNextScenario ();
    }

    public void StartNextScenario(){
        _currentScenario = _currentStoryboard.Scenarios [_nextScenarioIndex];
        _nextScenarioIndex = (_nextScenarioIndex + 1) % _currentStoryboard.Scenarios.Count;
        _currentScenario.Play ();
    }

    public bool IsStoryboardAtStart(){
        return _nextScenarioIndex == 0;
    }

    public bool IsScenarioPlaying(){
        return _currentScenario != null && _currentScenario.IsPlaying;
    }
}
