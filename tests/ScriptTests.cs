/*
 * Component tests on the same level scene, plus one on the main menu. Each test finds an object by
 * name or component and drives it. It does this through key releases, single engine steps, timed
 * runs, or SendMessage calls to the trigger and collision callbacks. It then checks the visible or
 * saved state that follows. Lamps and Bodies turn traffic-signal lamps and car-body renderers into
 * compact values that one assertion can compare.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    /// <summary>The lit lamp of each signal's lamp group, R, Y or G.</summary>
    static string Lamps(int groups, params GameObject[] signals)
    {
        // For each signal, the first `groups` children are read. In each group, children 0, 1 and
        // 2 stand for R, Y and G. Single throws unless exactly one lamp is lit, so a dark group or
        // two lit lamps fail the test. For example, a two-way signal with both groups red gives
        // "RR".
        return string.Join(" ", signals.Select(s => string.Concat(Enumerable.Range(0, groups).Select(g =>
            new[] { "R", "Y", "G" }.Where((colour, i) => s.transform.GetChild(g).GetChild(i).gameObject.activeSelf).Single()))));
    }

    static bool[] Bodies(GameController game)
    {
        // One flag per body of car 0, true where that body's renderer is enabled.
        return game.cars[0].GetComponent<CarBodySwitcher>().carBodies.Select(b => b.GetComponent<Renderer>().enabled).ToArray();
    }

    [Fact]
    public void SpaceShowsOnlyTheNextCarBodyAndWrapsAfterTheLast()
    {
        GameController game = Level.Load();
        Engine.ReleaseKey("space");
        Engine.Step(0.1f);
        Assert.Equal(new[] { false, true, false }, Bodies(game));
        Engine.Step(0.1f);
        Assert.Equal(new[] { false, true, false }, Bodies(game));
        for (int i = 0; i < 2; i++)
        {
            Engine.ReleaseKey("space");
            Engine.Step(0.1f);
        }
        Assert.Equal(new[] { true, false, false }, Bodies(game));
    }

    [Fact]
    public void FinishLineCountsOneLapPerCrossingAndOpensTheDialogOnTheFirst()
    {
        GameController game = Level.Load();
        LapCalculator laps = game.cars[0].GetComponent<LapCalculator>();
        BoxCollider finish = laps.finishLine.GetComponent<BoxCollider>();
        Assert.Equal("0", laps.lapString.text);
        // Two trigger calls in a row count as one lap. The first lap opens the dialog and sets the
        // time scale to 0.
        game.cars[0].SendMessage("OnTriggerEnter", finish);
        game.cars[0].SendMessage("OnTriggerEnter", finish);
        Assert.Equal("1", laps.lapString.text);
        Assert.True(laps.lapCounterDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Closing the dialog with the video button restores a time scale of 1. A crossing 4
        // seconds later is not counted, but one at 5.5 seconds is, and that second lap does not
        // reopen the dialog.
        Engine.Run(6);
        laps.watchRewawardedVideoButton();
        Assert.False(laps.lapCounterDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(4);
        game.cars[0].SendMessage("OnTriggerEnter", finish);
        Assert.Equal("1", laps.lapString.text);
        Engine.Run(1.5f);
        game.cars[0].SendMessage("OnTriggerEnter", finish);
        Assert.Equal("2", laps.lapString.text);
        Assert.False(laps.lapCounterDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FinishLineTurnsSolidTheWrongWayAndTheBackButtonFailsTheLevel()
    {
        GameController game = Level.Load();
        LapCalculator laps = game.cars[0].GetComponent<LapCalculator>();
        GameObject wrongWay = new GameObject("Wrong Way");
        wrongWay.tag = "Finish1";
        // Entering an object tagged Finish1 makes the finish line solid. Touching it then shows
        // the wrong-direction text until contact ends. An object tagged Finish2 makes the line a
        // trigger again.
        game.cars[0].SendMessage("OnTriggerEnter", wrongWay.AddComponent<BoxCollider>());
        Assert.False(laps.finishLine.GetComponent<BoxCollider>().isTrigger);
        game.cars[0].SendMessage("OnCollisionEnter", new Collision(laps.finishLine));
        Assert.True(laps.wrongDirectionText.enabled);
        game.cars[0].SendMessage("OnCollisionExit", new Collision(laps.finishLine));
        Assert.False(laps.wrongDirectionText.enabled);
        wrongWay.tag = "Finish2";
        game.cars[0].SendMessage("OnTriggerEnter", wrongWay.GetComponent<BoxCollider>());
        Assert.True(laps.finishLine.GetComponent<BoxCollider>().isTrigger);

        game.cars[0].SendMessage("OnTriggerEnter", laps.finishLine.GetComponent<BoxCollider>());
        // Backing out of the lap dialog fails the level, paying 300 (1000 becomes 1300). After 1.5
        // seconds the game-over sprite is shown.
        laps.backButtonLap();
        Assert.False(laps.lapCounterDialogue.activeSelf);
        Assert.Equal(1300, PlayerPrefs.GetInt("currentCash"));
        Assert.True(playerCarCollision.isLevelFail);
        Engine.Run(1.5f);
        Assert.Same(game.gameOver, game.Gamedialoge.GetComponent<Image>().sprite);
    }

    [Fact]
    public void MainMenuLoadsItsInterstitialAndShowsIt()
    {
        Application.LoadLevel(0);
        MainMenuAds ads = Scenes.MainMenu();
        // Printed captures the log of one frame plus Show. The ad line must name the start
        // interstitial id and the main menu location.
        string shown = Level.Printed(() => { Engine.Step(0.1f); ads.Show(); });
        Assert.Contains("interstitial " + MoPubAds._interstitialOnStartId + " at " + MoPubAds._locMainMenuScene, shown);
    }

    [Fact]
    public void PositionRanksThePlayerByDistanceCoveredEverySecond()
    {
        Level.Load();
        Text position = GameObject.Find("Position").GetComponent<Text>();
        // After the first second the player ranks 2. When the car is moved to z 100, it ranks 1 at
        // the next one-second update.
        Engine.Run(1);
        Assert.Equal("2", position.text);
        GameObject.Find("Player Car").transform.position = new Vector3(0, 0, 100);
        Engine.Run(1);
        Assert.Equal("1", position.text);
    }

    [Fact]
    public void AiCarDrivesToEachWaypointAndLoopsBackToTheFirst()
    {
        Level.Load();
        GameObject ai = GameObject.Find("AI Car");
        FollowAI follow = ai.GetComponent<FollowAI>();
        Assert.Equal("0", follow.target.name);
        // In 3 seconds the AI car reaches z 20 toward waypoint "0". Touching the finish line and
        // waypoint "0" sends it on to (23, 0, 20). Touching "1" and "2" wraps its target back to
        // "0".
        Engine.Run(3);
        Assert.Equal(20, ai.transform.position.z, 3);
        foreach (string reached in new[] { "Finish Line", "0" })
            ai.SendMessage("OnTriggerEnter", GameObject.Find(reached).GetComponent<BoxCollider>());
        Engine.Run(3);
        Assert.Equal(new Vector3(23, 0, 20), ai.transform.position);
        foreach (string reached in new[] { "1", "2" })
            ai.SendMessage("OnTriggerEnter", GameObject.Find(reached).GetComponent<BoxCollider>());
        Assert.Equal("0", follow.target.name);
    }

    [Fact]
    public void CrossingsCycleGreenYellowRedInTurn()
    {
        Level.Load();
        signalManager four = GameObject.Find("Crossing").GetComponent<signalManager>();
        signalManager2 two = GameObject.Find("Two-way Crossing").GetComponent<signalManager2>();
        GameObject[] fourSignals = { four.signal1, four.signal2, four.signal3, four.signal4 };
        // Each entry holds the four-way lamps, then the two-way lamps with two groups per signal.
        // The four-way green moves on one signal every 5.8 seconds (0.2, 6, 11.8, 17.6, 23.4).
        // Each green is followed by 0.6 seconds of yellow on the old and new signal. The two-way
        // pair swaps GG and RR with all lamps yellow in between.
        string[] expected = {
            "G R R R|GG RR", "Y Y R R|YY YY", "R G R R|RR GG", "R Y Y R|YY YY", "R R G R|GG RR",
            "R R Y Y|YY YY", "R R R G|RR GG", "Y R R Y|YY YY", "G R R R|GG RR" };
        float[] at = { 0.2f, 5.4f, 6f, 11.2f, 11.8f, 17f, 17.6f, 22.8f, 23.4f };
        for (int i = 0; i < at.Length; i++)
        {
            // Load has already run 0.2 seconds, so the first check runs for 0 seconds and each
            // later one runs only the gap between times.
            Engine.Run(i == 0 ? 0 : at[i] - at[i - 1]);
            Assert.Equal(expected[i], Lamps(1, fourSignals) + "|" + Lamps(2, two.signal1, two.signal2));
            // A flag is true only at its own green moment and is false during every yellow phase.
            Assert.Equal(new[] { i == 0 || i == 8, i == 2, i == 4, i == 6 },
                new[] { four.first_signal, four.second_signal, four.third_signal, four.fourth_signal });
        }
    }

    [Fact]
    public void TrafficCarStopsForThePlayersTruckOnly()
    {
        Level.Load();
        NavMeshAgent agent = GameObject.Find("Traffic Car").GetComponent<NavMeshAgent>();
        Transform truck = GameObject.Find("Player Truck").transform;
        // The traffic car is stopped at first. It drives at speed 8 with the truck at x 60, and
        // stops again with the truck at x 50. It also stays stopped at x 60 once the bus stop is
        // moved to (50, 0, 30).
        Assert.Equal(0, agent.speed);
        truck.position = new Vector3(60, 0, 10);
        Engine.Step(0.1f);
        Assert.Equal(8, agent.speed);
        truck.position = new Vector3(50, 0, 10);
        Engine.Step(0.1f);
        Assert.Equal(0, agent.speed);
        truck.position = new Vector3(60, 0, 10);
        GameObject.Find("Bus Stop").transform.position = new Vector3(50, 0, 30);
        Engine.Step(0.1f);
        Assert.Equal(0, agent.speed);
    }

    [Fact]
    public void ClockCountsDownInMinutesAndSecondsAndFreezesAtZero()
    {
        Level.Load();
        Text clock = GameObject.Find("Clock Text").GetComponent<Text>();
        Engine.Run(5);
        // This is the text after 5.2 seconds of the level.
        Assert.Equal("00:16:34", clock.text);
        // With 0.05 seconds left, one 0.1 second step reaches zero. The time scale drops to 0, the
        // time stops changing and the text shows zeros.
        timeSystem.time = 0.05f;
        Engine.Step(0.1f);
        Assert.Equal(0, Time.timeScale);
        float frozen = timeSystem.time;
        Engine.Run(1);
        Assert.Equal(frozen, timeSystem.time);
        Assert.Equal("00:00:00", clock.text);
    }

    [Fact]
    public void GravityPullsTheCarTheCoinTurnsAndTheStampSlidesIn()
    {
        GameController game = Level.Load();
        Rigidbody body = game.cars[0].GetComponent<Rigidbody>();
        Transform coin = GameObject.Find("Coin").transform;
        float fall = body.velocity.y, turn = coin.eulerAngles.y;
        Engine.Run(1);
        // Vertical speed falls by 20 per second, and the coin turns 35 degrees per second. The
        // second run uses a different Engine.Run argument and still loses exactly 20 more.
        Assert.Equal(fall - 20, body.velocity.y, 3);
        Assert.Equal(turn + 35, coin.eulerAngles.y, 3);
        Engine.Run(1, 0.01f);
        Assert.Equal(fall - 40, body.velocity.y, 3);

        game.successStamp.SetActive(true);
        Engine.Step(0.1f);
        // On its first step the stamp sits at z -251. After 3 seconds it has settled at (200, -20,
        // 4).
        Assert.Equal(-251, game.successStamp.transform.localPosition.z);
        Engine.Run(3);
        Assert.Equal(new Vector3(200, -20, 4), game.successStamp.transform.localPosition);
    }

    [Fact]
    public void TextFlashesOffAndOnEverySecond()
    {
        Level.Load();
        Text flashing = GameObject.Find("Flashing Text").GetComponent<Text>();
        // The text starts hidden and toggles on each one-second boundary.
        Assert.False(flashing.enabled);
        Engine.Run(1);
        Assert.True(flashing.enabled);
        Engine.Run(1);
        Assert.False(flashing.enabled);
    }

    [Fact]
    public void HornPlaysAtFullVolume()
    {
        GameController game = Level.Load();
        game.GetComponent<AudioSource>().volume = 0.2f;
        Assert.Contains("[sound] horn", Level.Printed(() => game.GetComponent<soundManager>().hornButton()));
        // The horn sets the volume back to 1 from 0.2 and logs "[sound] horn".
        Assert.Equal(1, game.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void SampleRestartReloadsTheLevel()
    {
        Level.Load();
        GameObject.Find("Sample").GetComponent<sampleSc>().restart();
        // Restart reloads scene 3, and the missing Main Camera shows that the old scene objects
        // are gone.
        Assert.Equal(3, Application.loadedLevel);
        Assert.Null(GameObject.Find("Main Camera"));
    }
}
