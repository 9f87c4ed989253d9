/*
 * Drives the game flow through the GameState values. Each state has methods named with
 * _EnterState, _Update or _ExitState suffixes, and assigning currentState switches states. The
 * flow sets up the managers, waits in the menu, loads the interface scene and then the level
 * scene, and shows the beginning tip. It then alternates between PlayingScenario and PlayerReward,
 * advancing _currentPlaythroughDepth each time the storyboard is back at its start, until
 * NumberOfStates leads to EndOfGame. Restart resets the depth to Start and returns to the
 * beginning tip.
 */
using System.Collections;
using UnityEngine;

public class GameStateMachineBehaviour : StateMachineBehaviour2DEx {

	public enum GameState {
        Initialize,
        Menu,
        LoadInterface,
        LoadCurrentLevel,
        ShowBeginningTip,
        PlayingScenario,
        PlayerReward,
        LoadNextLevel,
        EndOfGame,
        Restart
    }

    /// <summary>
    /// Holds the enum's default value until PlayingScenario_EnterState or Restart_Update assigns
    /// it; GetNextDepth reads it.
    /// </summary>
    StoryboardBehaviour.StoryboardState _currentPlaythroughDepth;

    void OnGUI()
    {
    }

    void Start()
    {
        currentState = GameState.Initialize;
    }

    void Initialize_EnterState()
    {
        // initialize all manager
        GameSettings.Instance.Load ();
        // GameManager.Initialize copies CurrentLevel and MaxLevel from GameSettings, so it has to
        // follow the Load call above.
        GameManager.Instance.Initialize ();
        ScenarioManager.Instance.Initialize ();
        PlayerActionController.Instance.Initialize ();

        currentState = GameState.Menu;

    }

    void Menu_EnterState()
    {
        // MainMenu acts as a marker: Menu_Update leaves the menu once anything, such as the menu
        // controller, sets another value.
        GameManager.Instance.State = GameFlowState.MainMenu;
        // OPEN UP MENU
        Application.LoadLevel ("Menu");
    }
    void Menu_Update()
    {
        if (GameManager.Instance.State != GameFlowState.MainMenu) {
            currentState = GameState.LoadInterface;
        }
    }

    void LoadInterface_EnterState()
    {
        //load up the screen fades
        Application.LoadLevel ("UserInterface");
    }
    void LoadInterface_Update()
    {
        // The interface scene counts as ready once no level is loading. The timer then reads its
        // duration from GameSettings, which Initialize already loaded.
        if (!Application.isLoadingLevel) {
            // loaded the UI fader
            currentState = GameState.LoadCurrentLevel;
            UiLevelTimerManager.Instance.Initialize ();
            SubtitlesManager.Instance.Initialize ();
        }
    }

    void LoadCurrentLevel_EnterState()
    {
        // load the current level
        if (GameSettings.Instance.SceneName != Application.loadedLevelName) {
            // A scene already loaded under that name is not reloaded, so LoadCurrentLevel_Update
            // can advance on its first check.
            Application.LoadLevel (GameSettings.Instance.SceneName);
        }
    }
    void LoadCurrentLevel_Update()
    {
        if (!Application.isLoadingLevel) {
            currentState = GameState.ShowBeginningTip;
        }
    }
    void LoadCurrentLevel_ExitState()
    {
        //Enabled the camera controller
        CameraManager.Instance.Initialize ();
        // Runs once the level scene has loaded, so the camera that CameraManager caches is the
        // main camera present in that scene.
        SceneManager.Instance.Initialize ();
    }

    IEnumerator ShowBeginningTip_EnterState(){
        ScreenFadeInOut.Instance.SetBeginningText ();
        ScreenFadeInOut.Instance.ShowText = true;
        ScreenFadeInOut.Instance.ForceBlack ();
        ScenarioManager.Instance.UnloadPreload ();
        // Swaps the preload for the depth after _currentPlaythroughDepth, which is the depth
        // PlayingScenario_EnterState picks next when the storyboard is at its start.
        ScenarioManager.Instance.Preload (GetNextDepth ());
        Debug.Log ("ShowBeginningTip: we finished transition to black");
        //show all the dialogue here
          yield return new WaitForSeconds(GameSettings.Instance.BeginningTextTime);
        // After BeginningTextTime seconds (5 by default) the screen fades to clear, and the loop
        // below waits one frame at a time until the fade reports Clear.
        ScreenFadeInOut.Instance.FadeState = ScreenFadeState.TransitionToClear;
        while (ScreenFadeInOut.Instance.FadeState != ScreenFadeState.Clear) {
            yield return new WaitForEndOfFrame ();
        }
        Debug.Log ("ShowBeginningTip: we finished transition to clear");
        ScreenFadeInOut.Instance.SetNormalText ();
        currentState = GameState.PlayingScenario;
        yield return null;
    }

    void PlayingScenario_EnterState()
    {
        // At the storyboard start the next depth begins, and NumberOfStates means every depth has
        // been played. Otherwise the next scenario of the current depth starts.
        if (ScenarioManager.Instance.IsStoryboardAtStart ()) {
            _currentPlaythroughDepth = GetNextDepth ();

            if (_currentPlaythroughDepth == StoryboardBehaviour.StoryboardState.NumberOfStates) {
                currentState = GameState.EndOfGame;
                return;
            } else {
               ScenarioManager.Instance.ForceNextScenario (_currentPlaythroughDepth);
            }
        } else {
           
            ScenarioManager.Instance.StartNextScenario ();
        }
    }

    void PlayingScenario_Update()
    {
        if (!ScenarioManager.Instance.IsScenarioPlaying ()) {
            currentState = GameState.PlayerReward;
        }
    }

    void PlayingScenario_ExitState()
    {
    }

    void PlayerReward_EnterState()
    {
        // The reward fade only happens when a depth has ended and the storyboard is back at its
        // start; between scenarios of one depth, play resumes at once.
        if (ScenarioManager.Instance.IsStoryboardAtStart ()) {
            ScreenFadeInOut.Instance.ShowText = true;
            ScreenFadeInOut.Instance.FadeState = ScreenFadeState.TransitionToBlack;
        } else {
            currentState = GameState.PlayingScenario;
        }
    }

    void PlayerReward_Update()
    {
        // At full black the fade turns back to clear and the preload moves on to the next depth,
        // which PlayingScenario_EnterState then starts.
        if (ScreenFadeInOut.Instance.FadeState == ScreenFadeState.Black) {
            Debug.Log ("we finished transition to black");
            ScreenFadeInOut.Instance.FadeState = ScreenFadeState.TransitionToClear;
            ScenarioManager.Instance.UnloadPreload ();
            ScenarioManager.Instance.Preload (GetNextDepth ());
        }
        if (ScreenFadeInOut.Instance.FadeState == ScreenFadeState.Clear) {
            Debug.Log ("we finished transition to clear");

            currentState = GameState.PlayingScenario;
        }
    }
    void PlayerReward_ExitState()
    {}

    void LoadNextLevel_EnterState()
    {
    }

    void EndOfGame_EnterState()
    {
        if (ScenarioManager.Instance.IsStoryboardAtStart ()) {
            ScreenFadeInOut.Instance.ShowText = false;
            ScreenFadeInOut.Instance.FadeState = ScreenFadeState.TransitionToBlack;
        }
        Debug.Log ("show some closure for the player. eg. Thanks for playing!");
    }

    void EndOfGame_Update()
    {
        // ShowEOG is called on every frame the fade stays black.
        if (ScreenFadeInOut.Instance.FadeState == ScreenFadeState.Black) {
            Debug.Log ("we finished transition to black");    
            EndOfGameUiManager.Instance.ShowEOG ();
        }
        if (GameManager.Instance.State == GameFlowState.Restart) {
            // Restart is a one-shot request: the flow state is set to PlayingOutcome before
            // switching states.
            GameManager.Instance.State = GameFlowState.PlayingOutcome;
            currentState = GameState.Restart;
        }
    }
    void EndOfGame_ExitState()
    {
        EndOfGameUiManager.Instance.HideEOG ();

    }

    void Restart_EnterState()
    {
        ScreenFadeInOut.Instance.ShowText = false;
        ScreenFadeInOut.Instance.FadeState = ScreenFadeState.TransitionToClear;
        Debug.Log ("Restart enter state");
    }
    void Restart_Update()
    {
        // Restart fades to clear and then back to black. At black the depth returns to Start, so
        // ShowBeginningTip preloads, and the next PlayingScenario plays, the depth after Start.
        if (ScreenFadeInOut.Instance.FadeState == ScreenFadeState.Clear) {
            ScreenFadeInOut.Instance.FadeState = ScreenFadeState.TransitionToBlack;
        }

        if (ScreenFadeInOut.Instance.FadeState == ScreenFadeState.Black) {
            _currentPlaythroughDepth = StoryboardBehaviour.StoryboardState.Start;
            currentState = GameState.ShowBeginningTip;
        }


    }


    /// <summary>
    /// Steps one depth deeper in enum order, never past NumberOfStates. For example, Start gives the
    /// value after it, and FivePlayer gives NumberOfStates, which ends the game.
    /// </summary>
    StoryboardBehaviour.StoryboardState GetNextDepth(){
        
        StoryboardBehaviour.StoryboardState currentDepth = _currentPlaythroughDepth;
        if (currentDepth < StoryboardBehaviour.StoryboardState.NumberOfStates) {
            currentDepth = currentDepth + 1;
        }
        return currentDepth;
    }
}
