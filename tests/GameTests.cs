using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The game's singletons and the engine stand-in are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const float Frame = 1f / 60;
    GameStateMachineBehaviour game;

    public GameTests()
    {
        // Reset destroys every object, so each Singleton's cached instance compares equal to null
        // and is found or made again on next use.
        Engine.Reset();
        Scenes.Register();
    }

    /// <summary>
    /// Steps the rounded number of frames: Run(0.1f) gives 6 and Run(4) gives 240.
    /// </summary>
    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Step(Frame);
    }

    /// <summary>
    /// Checks done before each frame, so it may return without stepping; a limit of 30 s allows
    /// about 1800 frames.
    /// </summary>
    static void RunUntil(Func<bool> done, float seconds = 30)
    {
        for (int i = 0; i < seconds / Frame && !done(); i++) Engine.Step(Frame);
        Assert.True(done(), "not reached in " + seconds + " s");
    }

    /// <summary>
    /// The extra frame after Release is the one in which GetKeyUp sees space, since Step clears
    /// released keys at its end.
    /// </summary>
    static void Hold(float seconds)
    {
        Engine.Press("space");
        Run(seconds);
        Engine.Release("space");
        Engine.Step(Frame);
    }

    /// <summary>
    /// The level is built at the end of this frame, after its Updates, so the new objects have not
    /// yet had Start or Update.
    /// </summary>
    static void Load(string level)
    {
        Application.LoadLevel(level);
        Engine.Step(Frame);
    }

    /// <summary>
    /// currentState is typed Enum, so comparisons go through Equals on the expected value.
    /// </summary>
    object State { get { return game.currentState; } }
    static string Subtitle { get { return SubtitlesManager.Instance.subtitlesText.text; } }
    static ScenarioBehaviour Scenario { get { return ScenarioManager.Instance.CurrentScenario; } }
    static ScreenFadeInOut Fade { get { return ScreenFadeInOut.Instance; } }

    void Boot()
    {
        game = Scenes.Boot();
        Run(0.1f);
        Assert.Equal(GameStateMachineBehaviour.GameState.Menu, State);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    void StartPlaying()
    {
        Boot();
        // A 0.1 s press and release starts the game from the menu.
        Hold(0.1f);
        RunUntil(() => GameStateMachineBehaviour.GameState.PlayingScenario.Equals(State));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void StartsFromTheMenuBySpaceOrButton(bool click)
    {
        Boot();
        Run(1);
        Assert.Equal(GameStateMachineBehaviour.GameState.Menu, State);
        if (click) Object.FindObjectOfType<MainMenuController>().HandleClickStartGame();
        else Hold(0.1f);
        Run(0.1f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal("8.00", UiLevelTimerManager.Instance.timerText.text);
        Assert.Equal("", Subtitle);
    }

    [Fact]
    public void BeginningTipShowsOnBlackThenFadesClear()
    {
        Boot();
        Hold(0.1f);
        Run(0.1f);
        Assert.Equal(GameStateMachineBehaviour.GameState.ShowBeginningTip, State);
        Assert.Equal(ScreenFadeState.Black, Fade.FadeState);
        Assert.Equal("Hold space to act before the timer runs out.", Fade.screenText.text);
        Assert.Equal(1, Fade.screenText.color.a);
        Run(GameSettings.Instance.BeginningTextTime - 0.2f);
        Assert.Equal(ScreenFadeState.Black, Fade.FadeState);
        RunUntil(() => GameStateMachineBehaviour.GameState.PlayingScenario.Equals(State), 5);
        Assert.Equal(ScreenFadeState.Clear, Fade.FadeState);
        Assert.Equal("Well played.", Fade.screenText.text);
    }

    [Theory]
    [InlineData(1.2f, AutoOutcomeSetting.Normal, true)]
    [InlineData(0.5f, AutoOutcomeSetting.Normal, false)]
    [InlineData(1.2f, AutoOutcomeSetting.Inverted, false)]
    public void ScenarioZoomsWaitsAndShowsTheOutcome(float hold, AutoOutcomeSetting setting, bool action)
    {
        StartPlaying();
        ScenarioBehaviour scenario = Scenario;
        // Set after the scenario has started, which still counts, because the sequence reads
        // AutoOutcome only after the player's wait.
        scenario.AutoOutcome = setting;
        RunUntil(() => Subtitle == scenario.Subtitles.WaitingForPlayerMessage, 5);
        Assert.Equal(scenario.HintTransform.position.x, Camera.main.transform.position.x);
        Assert.True(UiLevelTimerManager.Instance.timerText.enabled);
        // Against the 1 s hold time, 1.2 s acts at once, while 0.5 s is too short and the scenario
        // waits for the timer.
        Hold(hold);
        string outcome = action ? scenario.Subtitles.ActionMessage : scenario.Subtitles.TimeoutMessage;
        if (hold < 1) Assert.Equal(scenario.Subtitles.WaitingForPlayerMessage, Subtitle);
        else Assert.Equal(outcome, Subtitle);
        // IsPlaying stays true through the zoom out, and the outcome subtitle stays shown.
        RunUntil(() => !scenario.IsPlaying, 10);
        Assert.Equal(outcome, Subtitle);
    }

    [Fact]
    public void StoryboardsPlayTheirScenariosAndFadeBetween()
    {
        StartPlaying();
        ScenarioBehaviour first = Scenario;
        // The next scenario is the second of the OnePlayer storyboard, so both share a parent.
        RunUntil(() => Scenario != first);
        Assert.Equal(ScreenFadeState.Clear, Fade.FadeState);
        Assert.Same(first.transform.parent.gameObject, Scenario.transform.parent.gameObject);
        RunUntil(() => Fade.FadeState == ScreenFadeState.Black);
        Engine.Step(Frame);
        // FindObjectsOfType sees active storyboards only, so exactly TwoPlayer has been preloaded
        // behind the black fade.
        Assert.Equal(new[] { StoryboardBehaviour.StoryboardState.TwoPlayer },
            Object.FindObjectsOfType<StoryboardBehaviour>().Select(s => s.State));
        RunUntil(() => Scenario != first && Scenario.IsPlaying, 10);
        Assert.Equal(ScreenFadeState.Clear, Fade.FadeState);
        Assert.StartsWith("TwoPlayer", Scenario.Subtitles.WaitingForPlayerMessage);
    }

    [Fact]
    public void EndOfGameShowsThePanelAndSpaceRestarts()
    {
        StartPlaying();
        // 150 s leaves room for all six scenarios with their zooms, timers and fades.
        RunUntil(() => GameStateMachineBehaviour.GameState.EndOfGame.Equals(State), 150);
        GameObject panel = EndOfGameUiManager.Instance.endOfGamePanel;
        Assert.False(panel.activeSelf);
        RunUntil(() => panel.activeSelf, 5);
        Assert.Equal(ScreenFadeState.Black, Fade.FadeState);
        Hold(0.1f);
        Run(0.1f);
        Assert.Equal(GameStateMachineBehaviour.GameState.Restart, State);
        Assert.False(panel.activeSelf);
        RunUntil(() => GameStateMachineBehaviour.GameState.ShowBeginningTip.Equals(State), 10);
        Assert.Equal("Hold space to act before the timer runs out.", Fade.screenText.text);
        RunUntil(() => GameStateMachineBehaviour.GameState.PlayingScenario.Equals(State), 10);
        Assert.StartsWith("OnePlayer scenario 1", Scenario.Subtitles.WaitingForPlayerMessage);
    }

    [Fact]
    public void CameraZoomsInInTwoSecondsAndOutInOne()
    {
        StartPlaying();
        Transform target = Scenario.CameraTransform;
        Transform camera = Camera.main.transform;
        float start = Time.time;
        // Vector3 defines no == here, so Equals compares the three floats one by one; the 2.1 s
        // limit allows a 2 s zoom plus frame rounding.
        RunUntil(() => camera.position.Equals(target.position), 2.1f);
        Assert.InRange(Time.time - start, 1.95f, 2.1f);
        Assert.Equal(target.eulerAngles, camera.eulerAngles);
        // No key is pressed, so the 8 s timer runs out.
        RunUntil(() => Subtitle == Scenario.Subtitles.TimeoutMessage, 15);
        // The zoom out starts in the same coroutine step that shows the timeout message.
        Assert.True(CameraManager.Instance.IsZooming);
        start = Time.time;
        RunUntil(() => !CameraManager.Instance.IsZooming, 1.1f);
        Assert.InRange(Time.time - start, 0.95f, 1.1f);
        Assert.Equal(SceneManager.Instance.SceneCameraTransform.position, camera.position);
    }

    [Fact]
    public void LevelTimerCountsDownTimesOutAndStops()
    {
        Load("UserInterface");
        GameSettings.Instance.Load();
        UiLevelTimerManager timer = UiLevelTimerManager.Instance;
        timer.Initialize();
        Image circle = Resources.FindObjectsOfTypeAll<Image>().Single(i => i.name == "TimerCircle");
        timer.StartTimer();
        Run(4);
        // Halfway through 8 s the circle is half full, compared to 2 decimal places.
        Assert.Equal(0.5f, circle.fillAmount, 2);
        Assert.Equal("4", timer.timerText.text);
        Assert.False(timer.HasTimedOut());
        Run(4.1f);
        Assert.True(timer.HasTimedOut());
        Assert.Equal("0", timer.timerText.text);
        Assert.False(timer.uiRoot.gameObject.activeSelf);
        timer.StartTimer();
        Run(1);
        timer.StopTimer();
        Assert.True(timer.HasTimedOut());
        Assert.False(timer.timerText.enabled);
    }

    [Fact]
    public void ScreenFadeForcesAndFades()
    {
        Load("UserInterface");
        Fade.ForceBlack();
        Assert.Equal(1, Fade.screenTexture.color.a);
        Assert.Equal(0, Fade.screenText.color.a);
        Fade.ShowText = true;
        Fade.ForceBlack();
        Assert.Equal(1, Fade.screenText.color.a);
        Fade.ForceClear();
        Assert.Equal(0, Fade.screenTexture.color.a + Fade.screenText.color.a);
        Assert.Equal(ScreenFadeState.Clear, Fade.FadeState);
        Fade.FadeState = ScreenFadeState.TransitionToBlack;
        RunUntil(() => Fade.FadeState == ScreenFadeState.Black, 4);
        Fade.FadeState = ScreenFadeState.TransitionToClear;
        RunUntil(() => Fade.FadeState == ScreenFadeState.Clear, 4);
        Engine.Step(Frame);
        Assert.False(Fade.screenTexture.gameObject.activeSelf);
    }

    [Fact]
    public void LevelRulesReadTheCurrentLevel()
    {
        GameSettings.Instance.Load();
        Assert.Equal(0, GameSettings.Instance.CurrentLevel);
        Assert.Equal("Level1", GameSettings.Instance.SceneName);
        Assert.Equal(8, GameSettings.Instance.TimerSeconds);
        Assert.Equal(1f, GameSettings.Instance.PlayerActionHoldTime);
        GameManager.Instance.Initialize();
        Assert.False(GameManager.Instance.HasNextlevel());
        GameManager.Instance.NextLevel();
        // With a single level there is no next one; after NextLevel, lookups of level values
        // throw.
        Assert.Equal(-1, GameSettings.Instance.CurrentLevel);
        Assert.Throws<ArgumentOutOfRangeException>(() => GameSettings.Instance.TimerSeconds);
    }

    [Fact]
    public void SceneScriptsSwitchTheWindowAndCastShadows()
    {
        Load("Level1");
        // Level1 is built at the end of the load frame; this frame runs the scene scripts' Start
        // and first Update.
        Engine.Step(Frame);
        Renderer sprite = Object.FindObjectOfType<sPRITEcASTsHADOWS>().renderer;
        Assert.True(sprite.castShadows && sprite.receiveShadows);
        WindowOverlayController window = Object.FindObjectOfType<WindowOverlayController>();
        float last = Time.time;
        for (int switches = 0; switches < 3; switches++)
        {
            bool lit = window.renderer.enabled;
            RunUntil(() => window.renderer.enabled != lit, 6);
            // Each switch falls between the window's minimum and maximum, with two frames of slack
            // for step rounding.
            Assert.InRange(Time.time - last, window.MinSecondsToSwitch, window.MaxSecondsToSwitch + 2 * Frame);
            last = Time.time;
        }
    }
}
