// The host's part: builds the three scenes that the game loads, with the objects and references those
// scenes hold, and the boot object. Private [SerializeField] fields are set by reflection, as Unity's
// serializer sets them from a scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder runs when a LoadLevel of its name is handled at the end of Engine.Step, after
    /// every object with an unkept root is destroyed; an unregistered name throws
    /// KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", () => new GameObject("MainMenu").AddComponent<MainMenuController>());
        Engine.AddScene("UserInterface", BuildUserInterface);
        Engine.AddScene("Level1", BuildLevel);
    }

    /// <summary>The object Unity starts the game with.</summary>
    public static GameStateMachineBehaviour Boot()
    {
        // Marked kept at the root, so level loads never destroy the state machine.
        GameObject boot = new GameObject("Game");
        Object.DontDestroyOnLoad(boot);
        return boot.AddComponent<GameStateMachineBehaviour>();
    }

    /// <summary>
    /// Looks up non-public instance fields only; an unknown name makes GetField return null, so
    /// SetValue then throws NullReferenceException.
    /// </summary>
    public static void SetSerialized(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Sets only the parent link: the child stays at the origin but is inactive whenever its parent
    /// is.
    /// </summary>
    static T Child<T>(Component parent, string name) where T : Component
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }

    static void BuildUserInterface()
    {
        ScreenFadeInOut fade = new GameObject("ScreenFader").AddComponent<ScreenFadeInOut>();
        fade.screenTexture = Child<Image>(fade, "Fade");
        fade.screenTexture.color = new Color(0, 0, 0, 0);
        fade.screenText = Child<Text>(fade, "FadeText");
        fade.screenText.color = new Color(1, 1, 1, 0);
        SetSerialized(fade, "BeginningText", "Hold space to act before the timer runs out.");
        SetSerialized(fade, "NormalText", "Well played.");

        UiLevelTimerManager timer = new GameObject("LevelTimer").AddComponent<UiLevelTimerManager>();
        timer.uiRoot = Child<RectTransform>(timer, "TimerRoot");
        timer.timerText = Child<Text>(timer.uiRoot, "TimerText");
        // A non-public field, hence reflection; tests find this image by its name TimerCircle.
        SetSerialized(timer, "CircleImage", Child<Image>(timer.uiRoot, "TimerCircle"));

        SubtitlesManager subtitles = new GameObject("Subtitles").AddComponent<SubtitlesManager>();
        subtitles.subtitlesText = Child<Text>(subtitles, "SubtitlesText");
        subtitles.subtitlesText.text = "Subtitles";

        EndOfGameUiManager endOfGame = new GameObject("EndOfGame").AddComponent<EndOfGameUiManager>();
        endOfGame.endOfGamePanel = Child<Transform>(endOfGame, "EndOfGamePanel").gameObject;
        // Starts hidden; EndOfGameUiManager reacts to space only while the panel is active.
        endOfGame.endOfGamePanel.SetActive(false);
    }

    static Transform Point(Component parent, string name, float x, float y, float z, float pitch)
    {
        Transform point = Child<Transform>(parent, name);
        point.position = new Vector3(x, y, z);
        point.eulerAngles = new Vector3(pitch, 0, 0);
        return point;
    }

    static void BuildLevel()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 10, -50);
        SceneManager scene = new GameObject("Scene").AddComponent<SceneManager>();
        // Same place as the main camera's start, so the zoom out returns there.
        scene.SceneCameraTransform = Point(scene, "SceneCamera", 0, 10, -50, 0);

        // One storyboard for each depth from OnePlayer to FivePlayer, five in all; Start and
        // NumberOfStates get none.
        for (var depth = StoryboardBehaviour.StoryboardState.OnePlayer; depth <= StoryboardBehaviour.StoryboardState.FivePlayer; depth++)
        {
            StoryboardBehaviour storyboard = new GameObject("Storyboard " + depth).AddComponent<StoryboardBehaviour>();
            storyboard.State = depth;
            // Inactive, so FindObjectsOfType and the frame loop skip it until activated;
            // Resources.FindObjectsOfTypeAll still finds it.
            storyboard.gameObject.SetActive(false);
            // OnePlayer has two scenarios and each other depth one, six in all.
            int count = depth == StoryboardBehaviour.StoryboardState.OnePlayer ? 2 : 1;
            for (int i = 1; i <= count; i++)
            {
                string name = depth + " scenario " + i;
                ScenarioBehaviour scenario = Child<ScenarioBehaviour>(storyboard, name);
                // Keeps scenarios apart: OnePlayer (1) gives 14 and 18, TwoPlayer (2) gives 24,
                // FivePlayer (5) gives 54; each hint sits 2 further along.
                float x = (int)depth * 10 + i * 4;
                scenario.CameraTransform = Point(scenario, "Camera", x, 5, -20, 10);
                scenario.HintTransform = Point(scenario, "Hint", x + 2, 2, -8, 20);
                scenario.Subtitles.WaitingForPlayerMessage = name + ": hold space to act";
                scenario.Subtitles.ActionMessage = name + ": you acted";
                scenario.Subtitles.TimeoutMessage = name + ": time ran out";
                storyboard.Scenarios.Add(scenario);
            }
        }

        GameObject window = new GameObject("Window");
        // Added before the script because AddComponent runs Awake at once, and renderer finds only
        // a Renderer already on the object.
        window.AddComponent<Renderer>();
        window.AddComponent<WindowOverlayController>();
        GameObject sprite = new GameObject("Sprite");
        sprite.AddComponent<Renderer>();
        sprite.AddComponent<sPRITEcASTsHADOWS>();
    }
}
