// The start: plays the game on the engine stand-in, as Unity would run it.
//   dotnet run --project example -- SECONDS [space@T | space@T+H | click@T]...
// space@T taps space at T seconds, space@T+H holds it from T for H seconds, click@T clicks the menu's start
// button. It prints a line whenever what a player would see changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each frame runs the input events that are due, advances the engine by one fixed step and then
/// prints only the values that changed.
/// </summary>
public static class Program
{
    /// <summary>
    /// Holds the last text seen for each label. A null value is stored but not printed, so the
    /// label prints again when a value comes back.
    /// </summary>
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static void Main(string[] args)
    {
        // The loop runs seconds * 60 frames. With no arguments it runs 200 seconds, which is 12000
        // frames.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 200;
        var events = new List<(float time, Action act)>();
        foreach (string arg in args.Skip(1))
        {
            // Splitting on both '@' and '+' turns "space@2+3" into ["space","2","3"]: press at 2
            // s, release at 5 s. "space@2" has no third part and gets a 0.1 s tap.
            string[] parts = arg.Split('@', '+');
            float at = float.Parse(parts[1], CultureInfo.InvariantCulture);
            if (parts[0] == "click")
            {
                // The menu is looked up when the event fires, not when the argument is parsed. If
                // no menu exists then, the click does nothing.
                events.Add((at, new Action(() => Object.FindObjectOfType<MainMenuController>()?.HandleClickStartGame())));
                continue;
            }
            float hold = parts.Length > 2 ? float.Parse(parts[2], CultureInfo.InvariantCulture) : 0.1f;
            events.Add((at, new Action(() => Engine.Press(parts[0]))));
            events.Add((at + hold, new Action(() => Engine.Release(parts[0]))));
        }

        Scenes.Register();
        GameStateMachineBehaviour game = Scenes.Boot();
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            // ToList copies the due events so that removing them from the list is safe. Events due
            // at the same time run in the order they were given.
            foreach (var e in events.Where(e => e.time <= Time.time).ToList())
            {
                events.Remove(e);
                e.act();
            }
            // Every frame is exactly 1/60 s, so frame n starts at Time.time n/60.
            Engine.Step(1f / 60);
            Report(game);
        }
    }

    static void Report(GameStateMachineBehaviour game)
    {
        Show("game state", game.currentState);
        Show("flow state", Object.FindObjectOfType<GameManager>()?.State);
        Show("level", Application.loadedLevelName);
        ScreenFadeInOut fade = Object.FindObjectOfType<ScreenFadeInOut>();
        if (fade != null)
            Show("fade", fade.FadeState + (fade.screenText.color.a >= 0.5f ? ", text \"" + fade.screenText.text + "\"" : ""));
        Show("storyboard", string.Join(", ", Object.FindObjectsOfType<StoryboardBehaviour>().Select(s => s.State)));
        Show("subtitle", Object.FindObjectOfType<SubtitlesManager>()?.subtitlesText.text);
        UiLevelTimerManager timer = Object.FindObjectOfType<UiLevelTimerManager>();
        if (timer != null) Show("timer", timer.timerText.enabled ? timer.timerText.text : "hidden");
        EndOfGameUiManager endOfGame = Object.FindObjectOfType<EndOfGameUiManager>();
        if (endOfGame != null) Show("end panel", endOfGame.endOfGamePanel.activeSelf ? "shown" : "hidden");
        CameraManager zoom = Object.FindObjectOfType<CameraManager>();
        if (Camera.main != null)
        {
            // The zoom to a scenario's hint starts on the frame that the zoom to the scenario ends.
            Vector3 at = Camera.main.transform.position;
            // Any scenario's camera counts here, inactive ones included. A camera exactly on one
            // of those camera positions reports its position instead of "zooming".
            bool onScenario = Resources.FindObjectsOfTypeAll<ScenarioBehaviour>().Any(s => s.CameraTransform.position.Equals(at));
            Show("camera", zoom != null && zoom.IsZooming && !onScenario ? "zooming" : at);
        }
        Show("window light", Object.FindObjectOfType<WindowOverlayController>()?.renderer.enabled);
        Show("sprite shadows", Object.FindObjectOfType<sPRITEcASTsHADOWS>()?.renderer.castShadows);
    }

    static void Show(string what, object value)
    {
        string text = value == null ? null : value.ToString();
        string before;
        // A value is printed only when its text differs from the last one stored for that label.
        if (shown.TryGetValue(what, out before) && before == text) return;
        shown[what] = text;
        if (text != null) Console.WriteLine("[{0,6:0.00}] {1}: {2}", Time.time, what, text);
    }
}
