using System;
using System.IO;
using System.Linq;
using _01_Demo.Scripts;
using EasyUI.PickerWheelUI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the engine stand-in, as a player would.</summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own store file under a
    /// fresh Guid name.
    /// </summary>
    readonly string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    public GameTests()
    {
        Scenes.Register();
        // Tests such as LeaderboardListsTheTopTenByScore write this file before loading a scene
        // and see its contents, so it backs the data store.
        Environment.SetEnvironmentVariable("NCMB_STORE", store);
        // A finished game leaves timeScale at 0, as
        // TargetClicksScoreUntilTheGameEndsAndRetryStartsItAgain asserts, so it is set back for
        // the next test.
        Time.timeScale = 1;
        // Static fields outlive a test instance, so snack flags, result flags and scores are
        // cleared here rather than left from the previous test.
        Demo.Snack_1 = Demo.Snack_2 = Demo.Snack_3 = false;
        ScoreScript._resultFlag = new int[10];
        ScoreScript.Enemy_Score = ButtonScript.Save_Count = 0;
    }

    /// <summary>
    /// File.Delete does not throw when the file was never written.
    /// </summary>
    public void Dispose() => File.Delete(store);

    static GameObject Find(string name) => GameObject.Find(name);

    static T Part<T>(string name) => Find(name).GetComponent<T>();

    static void Start(string scene)
    {
        // Running a tenth of a second after loading lets the scene's first frames run before any
        // assertion.
        Engine.Load(scene);
        Engine.Run(0.1f);
    }

    static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restoring in finally keeps a failing action from leaving Console redirected for
            // later tests.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Loads SampleGame1 and waits until the keeper's tap target appears, 3 s after the start.</summary>
    static GameObject TapTarget()
    {
        Engine.Load("SampleGame1");
        // 3.02 s runs slightly past the 3 s spawn, so a frame step that lands just short of 3 s
        // still includes it.
        Engine.Run(3.02f);
        return Find("TapTarget(Clone)");
    }

    [Fact]
    public void WheelGrantsTheSnackItLandsOnThenStartsTheGame()
    {
        Engine.Load("Demo");
        // A single piece makes the spin land on Alfot every time.
        Object.FindObjectOfType<PickerWheel>().wheelPieces = new[] { new WheelPiece { Label = "Alfot", Amount = 20 } };
        // Nonzero scores let the final assertion prove that starting the game resets them to 0.
        Goul_Manager.Score = ButtonScript.Save_Count = ScoreScript.Player_Score = ScoreScript.Enemy_Score = 3;
        Engine.Click(Find("SpinButton"));
        Engine.Run(3.1f);
        Assert.Equal("Alfot", Part<TMP_Text>("PopupText").text);
        Assert.True(Demo.Snack_2);
        Assert.NotNull(Find("Alfot_Canvas"));
        Engine.Run(4f);
        Assert.Equal("SampleGame1", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Goul_Manager.Score, ButtonScript.Save_Count, ScoreScript.Player_Score, ScoreScript.Enemy_Score });
    }

    [Fact]
    public void CursorWandersInItsRangeAndStopsWhereClickedThenTheTargetBringsUpTheGauge()
    {
        Start("SampleGame1");
        var cursor = Part<CursorController>("pngwing");
        var start = cursor.transform.position;
        // Ten half-second steps, 5 s in all, check the bounds at each stop rather than only at the
        // end.
        for (int i = 0; i < 10; i++)
        {
            Engine.Run(0.5f);
            var position = cursor.transform.position;
            Assert.InRange(position.x, -3, 3);
            Assert.InRange(position.y, -2, 2);
        }
        Assert.NotEqual(start, cursor.transform.position);
        // The cursor must hold this position for a full second and record it in isposition.
        Engine.Click(cursor.gameObject);
        var stopped = cursor.transform.position;
        Engine.Run(1);
        Assert.Equal(stopped, cursor.transform.position);
        Assert.Equal(stopped, cursor.isposition);
        Engine.Click(Find("Target"));
        Assert.NotNull(Find("PowerGauge"));
        Assert.NotNull(Find("ChoiceText"));
        Assert.Null(Find("TargetText"));
    }

    [Fact]
    public void ClickStopsTheGaugeAndGivesTheBallItsSpeed()
    {
        Start("SampleGame1");
        Engine.Click(Find("Target"));
        Engine.Run(0.3f);
        var gauge = Part<PowerGauge_Controller>("PowerGauge");
        var slider = Part<Slider>("PowerGauge");
        Assert.InRange(slider.value, 20, 40);
        // A click on no object is what stops the gauge.
        Engine.Click(null);
        var stopped = slider.value;
        Engine.Run(0.5f);
        Assert.Equal(stopped, slider.value);
        Assert.Equal(stopped, Part<player>("Ball").speed);
        // The events getter returns copies, which are enough for reading the name.
        Assert.Equal("PlayerShot", gauge.clip.events[0].functionName);
    }

    [Fact]
    public void GaugeTurnsBackAtItsTop()
    {
        Start("SampleGame1");
        Engine.Click(Find("Target"));
        Engine.Run(1.4f);
        Assert.InRange(Part<Slider>("PowerGauge").value, 55, 65);
    }

    [Fact]
    public void JustTapCountsASaveAndReloadsTheGame()
    {
        var tap = TapTarget();
        var canvas = Find("KeePer_Canvas");
        Assert.Same(Find("Goal").transform, tap.transform.parent);
        Assert.InRange(tap.transform.position.x, -2, 2);
        Assert.InRange(tap.transform.position.y, -1, 1);
        // After two more seconds the target's scale is near 0.9, the moment at which the click
        // below is expected to count as Just.
        Engine.Run(2);
        Assert.InRange(tap.transform.localScale.x, 0.89f, 0.91f);
        Engine.Click(tap);
        Assert.NotNull(Find("Just"));
        Assert.Equal(1, ButtonScript.Save_Count);
        Assert.Equal(2, ScoreScript._resultFlag[4]);
        Engine.Run(6.1f);
        // Assert.False relies on Object's bool conversion, which is false once the canvas is gone
        // after the reload.
        Assert.False(canvas);
        Assert.Equal(1, ScoreScript._resultFlag[5]);
        Assert.Equal(0, ScoreScript.Enemy_Score);
    }

    [Fact]
    public void FastTapGivesTheEnemyAPointAndAMissLeavesTheSrowMarker()
    {
        var tap = TapTarget();
        // A tap only 0.1 s after the target appears is early and counts as Fast.
        Engine.Run(0.1f);
        Engine.Click(tap);
        Assert.NotNull(Find("Fast"));
        Engine.Run(6.1f);
        Assert.Equal(2, ScoreScript._resultFlag[5]);
        Assert.Equal(1, ScoreScript.Enemy_Score);

        // The second round gets no tap: the target is gone by 4.1 s and its SrowMarker disappears
        // two seconds later.
        TapTarget();
        Engine.Run(4.1f);
        Assert.Null(Find("TapTarget(Clone)"));
        Assert.NotNull(Find("SrowMarker(Clone)"));
        Engine.Run(2f);
        Assert.Null(Find("SrowMarker(Clone)"));
    }

    [Fact]
    public void SnacksSlowTheCursorAndTheGaugeAndWidenTheJustWindow()
    {
        Demo.Snack_1 = Demo.Snack_2 = Demo.Snack_3 = true;
        Start("SampleGame1");
        Assert.Equal(1, Part<CursorController>("pngwing").moveSpeed);
        Engine.Click(Find("Target"));
        Engine.Run(0.5f);
        // Normally the gauge is at 20 to 40 after 0.3 s, but here it is only at 20 to 30 after 0.5
        // s, which shows the slowdown.
        Assert.InRange(Part<Slider>("PowerGauge").value, 20, 30);

        // The snack flags are static, so they still hold when TapTarget reloads SampleGame1.
        var tap = TapTarget();
        // A tap at 1.2 s, well before the 2 s Just moment of the plain game, still counts as Just.
        Engine.Run(1.2f);
        Engine.Click(tap);
        Assert.NotNull(Find("Just"));
    }

    [Fact]
    public void TargetClicksScoreUntilTheGameEndsAndRetryStartsItAgain()
    {
        Start(SceneName.SampleScene);
        var target = Part<RectTransform>("Target");
        Engine.Click(target.gameObject);
        Assert.Equal(100, Object.FindObjectOfType<GameManager>().score);
        Assert.NotEqual(default, target.anchoredPosition);
        // Sixty seconds of game time are enough to reach the End mode.
        Engine.Run(60);
        Assert.Equal(GameManager.GameMode.End, GameManager.CurrentGameMode);
        Assert.NotNull(Find("EndUI"));
        Assert.Null(Find("Target"));
        Assert.Equal(0, Time.timeScale);
        Engine.Click(Find("Retry"));
        Engine.Run(0.1f);
        Assert.Equal(GameManager.GameMode.Ingame, GameManager.CurrentGameMode);
        Assert.NotNull(Find("Target"));
    }

    [Fact]
    public void NameKeepsOnlyLettersInUpperCase()
    {
        Start(SceneName.SampleScene);
        var input = Part<TMP_InputField>("NameInput");
        input.Type("ab1 c");
        Assert.Equal("ABC", input.text);
    }

    [Fact]
    public void SubmittedScoreIsListedAfterRetry()
    {
        Start(SceneName.SampleScene);
        // Three target clicks at 100 each give the 300 points listed below.
        for (int i = 0; i < 3; i++) Engine.Click(Find("Target"));
        Part<TMP_InputField>("NameInput").Type("bob");
        Engine.Click(Find("Submit"));
        Engine.Click(Find("Retry"));
        Engine.Run(0.1f);
        Assert.Equal("1: BOB 300pts\n", Part<TMP_Text>("LeaderboardContent").text);
    }

    [Fact]
    public void LeaderboardListsTheTopTenByScore()
    {
        // There are eleven scores, one more than the list holds. Sorted: 1000, 300, 100, 81, 60,
        // 45, 20, 9, 7, 5, 2, so 81 is fourth, 5 is tenth and 2 is dropped.
        var scores = new[] { 9, 100, 20, 5, 300, 45, 60, 7, 81, 1000, 2 };
        // Each score becomes an entry such as {"name":"P9","score":9}.
        File.WriteAllText(store, "{\"Leaderboard\":[" + string.Join(",", scores.Select(s => $"{{\"name\":\"P{s}\",\"score\":{s}}}")) + "]}");
        Start(SceneName.SampleScene);
        // RemoveEmptyEntries drops the empty piece after the final newline.
        var lines = Part<TMP_Text>("LeaderboardContent").text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(10, lines.Length);
        Assert.Equal("1: P1000 1000pts", lines[0]);
        Assert.Equal("4: P81 81pts", lines[3]);
        Assert.Equal("10: P5 5pts", lines[9]);
    }

    [Fact]
    public void UnreadableStoreIsLoggedAsAnError()
    {
        File.WriteAllText(store, "not json");
        var output = Output(() => Start(SceneName.SampleScene));
        // The first error is logged while the scene loads and the second when Submit is clicked.
        Assert.Contains("Error: データストアからの取得に失敗しました。", output);
        Assert.Contains("Error: データストアへの登録に失敗しました。", Output(() => Engine.Click(Find("Submit"))));
        // The failed save leaves the unreadable file untouched.
        Assert.Equal("not json", File.ReadAllText(store));
    }

    [Fact]
    public void QuickStartSavesItsMessage()
    {
        Start(SceneName.SampleScene);
        Assert.Contains("\"TestClass\":[{\"message\":\"Hello, NCMB!\"}]", File.ReadAllText(store));
    }

    [Fact]
    public void CurrentUserLabelFollowsTheStore()
    {
        Start(SceneName.SampleScene);
        Assert.Equal("CurrentUser: nothing", Part<Text>("CurrentUserText").text);
        File.WriteAllText(store, "{\"currentUser\":{\"userName\":\"ALICE\"}}");
        // The label changes after the file is rewritten, so it is read again during later frames.
        Engine.Run(0.02f);
        Assert.Equal("CurrentUser:ALICE", Part<Text>("CurrentUserText").text);
    }

    [Fact]
    public void DropdownAsksForAPickThenShowsBothValues()
    {
        Start(SceneName.SampleScene);
        Engine.Click(Find("DropdownButton"));
        // With no selection made, the button writes an error instead of the values.
        Assert.Equal("Error: Please make a selection", Part<TMP_Text>("DropdownText").text);
        Part<TMP_Dropdown>("Dropdown").value = 1;
        Part<TMP_Dropdown>("PlaceholderDropdown").value = 2;
        Engine.Click(Find("DropdownButton"));
        Assert.Equal("Selected values:\n1 - 2", Part<TMP_Text>("DropdownText").text);
    }

    [Fact]
    public void MenuTogglesTheDisableAdsButton()
    {
        Start(SceneName.SampleScene);
        Assert.Null(Find("DisableAds"));
        Engine.Click(Find("Menu"));
        Assert.NotNull(Find("DisableAds"));
        Engine.Click(Find("Menu"));
        Assert.Null(Find("DisableAds"));
    }

    [Fact]
    public void PanelWaitsOutsideThenSlidesIn()
    {
        Start("Demo");
        var panel = Find("Panel").transform;
        Assert.Equal(new Vector3(-1000, 0, 0), panel.localPosition);
        Engine.Run(3);
        Assert.Equal(new Vector3(0, 0, 0), panel.localPosition);

        var slide = panel.GetComponent<UI_SlidIN>();
        // Setting stats to 2 is what makes the panel slide out toward Out_Pos2.
        slide.Out_Pos2 = new Vector3(-1000, 0, 0);
        slide.stats = 2;
        Engine.Run(0.1f);
        // After 0.1 s the panel is between the two positions, so it moves gradually rather than
        // jumping.
        Assert.InRange(panel.localPosition.x, -999, -1);
        Engine.Run(3);
        Assert.Equal(slide.Out_Pos2, panel.localPosition);
    }

    [Fact]
    public void SnackPanelLogsItsClick()
    {
        Start("SampleGame1");
        Assert.Contains("押されたよ", Output(() => Engine.Click(Find("SnackPanel"))));
    }
}
