/*
 * Plays one scenario as a coroutine started by Play that drives the singleton managers in a fixed
 * order and polls them once a frame: CameraManager for each of the three zooms,
 * UiLevelTimerManager and PlayerActionController for the wait, and SubtitlesManager for the two
 * messages. ScenarioManager.IsScenarioPlaying reads IsPlaying to learn when the whole sequence has
 * ended.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Zooms in to the scenario and its hint, waits for the player's action or the timer, shows the
/// outcome's message and zooms out. IsPlaying stays true until the zoom out ends.
/// </summary>
public class ScenarioBehaviour : MonoBehaviour {
    public Transform CameraTransform;
    public Transform HintTransform;
    public ScenarioSubtitles Subtitles = new ScenarioSubtitles ();
    public AutoOutcomeSetting AutoOutcome;

    bool _isPlaying;
    public bool IsPlaying { get { return _isPlaying; } }

    public void Play(){
        _isPlaying = true;
        StartCoroutine (PlaySequence ());
    }

    IEnumerator PlaySequence(){
        CameraManager.Instance.ZoomInToCurrentScenario ();
        while (CameraManager.Instance.IsZooming) {
            yield return null;
        }
        CameraManager.Instance.ZoomInToCurrentHint ();
        while (CameraManager.Instance.IsZooming) {
            yield return null;
        }

        SubtitlesManager.Instance.ShowSubtitle (Subtitles.WaitingForPlayerMessage);
        UiLevelTimerManager.Instance.StartTimer ();
        PlayerActionController.Instance.StartListening ();
        // Either the action or the timeout ends the wait; HasActed is read again below to tell
        // which.
        while (!PlayerActionController.Instance.HasActed && !UiLevelTimerManager.Instance.HasTimedOut ()) {
            yield return null;
        }
        PlayerActionController.Instance.StopListening ();

        ScenarioOutcomeType outcome = ScenarioOutcomeType.Timeout;
        if (PlayerActionController.Instance.HasActed) {
            // The timer is stopped only after an action; on a timeout it has already run out.
            UiLevelTimerManager.Instance.StopTimer ();
            outcome = ScenarioOutcomeType.Action;
        }
        // Inverted swaps the results, so an action shows TimeoutMessage and a timeout shows
        // ActionMessage.
        if (AutoOutcome == AutoOutcomeSetting.Inverted) {
            outcome = outcome == ScenarioOutcomeType.Action ? ScenarioOutcomeType.Timeout : ScenarioOutcomeType.Action;
        }
        SubtitlesManager.Instance.ShowSubtitle (outcome == ScenarioOutcomeType.Action ? Subtitles.ActionMessage : Subtitles.TimeoutMessage);

        CameraManager.Instance.ZoomOutToScene ();
        while (CameraManager.Instance.IsZooming) {
            yield return null;
        }
        _isPlaying = false;
    }
}
