// The host's part, as Unity would do it with the scene files: builds the main menu and level 1
// with the game's real scripts, sets their fields as the Inspector would, then plays frames and
// makes the player's clicks and touches, printing what the player would see change.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main builds each scene, steps frames through Play and makes each player action as a direct call
/// between frames; Report and Show print a line only when a watched value changes.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame passes 0.1 s to Engine.Step, which scales it by Time.timeScale into
    /// Time.deltaTime.
    /// </summary>
    const float Frame = 0.1f;
    /// <summary>
    /// Last printed value per label; never cleared, so labels keep their values across the scene
    /// load.
    /// </summary>
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// Grows by Frame on every step Play makes, ignoring timeScale, so printed times keep counting
    /// while scaled time is stopped; Main's single menu frame is not counted.
    /// </summary>
    static float played;

    public static void Main()
    {
        Console.WriteLine("Scene 0: main menu");
        Scenes.MainMenu();
        // One frame runs Awake and Start on the menu's scripts before Show is called.
        Engine.Step(Frame);
        GameObject.Find("Ads").GetComponent<MainMenuAds>().Show();

        // What the vehicle, boost and level screens would have saved before level 1.
        PlayerPrefs.SetInt("activeCar", 0);
        PlayerPrefs.SetInt("currentCash", 1000);
        PlayerPrefs.SetInt("carValue", 200);
        PlayerPrefs.SetInt("levels", 1);
        boostSelection.isNitro = true;
        boostSelection.isArmor = true;

        // Sets loadedLevel to 3 and unloads the menu objects with their pending Invokes and
        // coroutines; the level must be built after this, since unloading clears every object.
        Application.LoadLevel(3);
        // The level's scripts get Awake and Start on the first Engine.Step inside Play, after the
        // saved values above are in place.
        GameController game = Scenes.Level();
        // The car built by PlayerCar; it is created inactive, so its scripts start only once
        // something activates it.
        GameObject player = game.cars[0];
        LapCalculator laps = player.GetComponent<LapCalculator>();
        Play(game, 4.5f);

        Console.WriteLine("Player: horn, then space");
        game.GetComponent<soundManager>().hornButton();
        // Input.GetKeyUp("space") is true only during the next Engine.Step, the first frame of the
        // following Play.
        Engine.ReleaseKey("space");
        Play(game, 5);

        Console.WriteLine("Player: crosses the finish line");
        // Calls OnTriggerEnter on every script of the player car that has it, with the finish
        // line's collider, as the physics would on entering the trigger.
        player.SendMessage("OnTriggerEnter", laps.finishLine.GetComponent<BoxCollider>());
        Play(game, 1);
        laps.watchRewawardedVideoButton();
        Play(game, 5);

        Console.WriteLine("Player: drives the truck off the road");
        // Moves the truck from x 50 to x 60; Find needs it active in the hierarchy.
        GameObject.Find("Player Truck").transform.position = new Vector3(60, 0, 10);
        Play(game, 1);

        Console.WriteLine("Player: crosses the finish line");
        player.SendMessage("OnTriggerEnter", laps.finishLine.GetComponent<BoxCollider>());
        Play(game, 1);

        // Find returns only active objects, so Clock Text must be active here.
        Console.WriteLine("Player: pause, clock " + GameObject.Find("Clock Text").GetComponent<Text>().text);
        game.pauseButtonClick();
        // With Time.timeScale at 0 these frames get a deltaTime of 0 and the player car does not
        // move, while played still grows by 2 s.
        Play(game, 2);
        Console.WriteLine("Player: resume, clock " + GameObject.Find("Clock Text").GetComponent<Text>().text);
        game.resumeButton();
        Play(game, 1);

        Console.WriteLine("Player: reaches the level's end");
        // Timer passes 1 when its duration runs out; the level's end passes 2.
        game.GameOverMessage(2);
        Play(game, 2);

        Console.WriteLine("Player: Next, Purchase, Sell");
        game.nextClickTaskComplete();
        // These clicks happen between frames, so Report is called directly to print what changed.
        Report(game);
        game.purchaseButtonClick();
        Report(game);
        game.sellButtonClick();
        // Read with no frame stepped after the click; an unset car0Sold reads 0.
        Console.WriteLine("Scene " + Application.loadedLevel + " loaded; car0Sold " + PlayerPrefs.GetInt("car0Sold"));
    }

    /// <summary>
    /// Plays frames; while the controls are up the player drives forward, and the AI car's waypoint
    /// triggers fire when it reaches one, as the physics would.
    /// </summary>
    static void Play(GameController game, float seconds)
    {
        // Looked up once per call; the AI Car must be active for Find to return it.
        Transform player = game.cars[0].transform, ai = GameObject.Find("AI Car").transform;
        // Math.Round makes the frame count the nearest whole number, e.g. 4.5 s gives 45 frames
        // and 1 s gives 10.
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.Step(Frame);
            played += Frame;
            // While the race pedal is active the player car moves 12 units per scaled second along
            // z, 1.2 per frame at timeScale 1; scripts see the new position on the next frame.
            if (game.race.activeSelf) player.position = player.position + new Vector3(0, 0, 12 * Time.deltaTime);
            Transform target = ai.GetComponent<FollowAI>().target;
            // MoveTowards returns the target itself once within reach, so an exact compare detects
            // arrival; at speed 8 each 20-unit leg takes 25 frames, and the message is sent on
            // every frame the car sits on its target.
            if (ai.position.Equals(target.position)) ai.gameObject.SendMessage("OnTriggerEnter", target.GetComponent<BoxCollider>());
            Report(game);
        }
    }

    static void Report(GameController game)
    {
        LapCalculator laps = game.cars[0].GetComponent<LapCalculator>();
        Show("level", game.levelno.text);
        Show("countdown", game.starterCounterText.enabled ? game.starterCounterText.text : "off");
        Show("controls", game.race.activeSelf ? "shown" : "hidden");
        // Names of the active boost objects in the order repair, nitro, armor, joined by spaces;
        // an empty string when none is active.
        Show("boosts", string.Join(" ", new[] { game.repair, game.nitro, game.armor }.Where(b => b.activeSelf).Select(b => b.name)));
        // Bodies whose Renderer is enabled; PlayerCar leaves only Body 0 enabled at first.
        Show("car body", string.Join(" ", game.cars[0].GetComponent<CarBodySwitcher>().carBodies.Where(b => b.GetComponent<Renderer>().enabled).Select(b => b.name)));
        signalManager crossing = GameObject.Find("Crossing").GetComponent<signalManager>();
        signalManager2 twoWay = GameObject.Find("Two-way Crossing").GetComponent<signalManager2>();
        Show("crossing lamps", Lamps(crossing.signal1, crossing.signal2, crossing.signal3, crossing.signal4));
        Show("two-way crossing lamps", Lamps(twoWay.signal1, twoWay.signal2));
        // Starts at 8, set in Level; navMove.ChangeSpeed writes this same field.
        Show("traffic car speed", GameObject.Find("Traffic Car").GetComponent<NavMeshAgent>().speed.ToString());
        Show("AI car heads for waypoint", GameObject.Find("AI Car").GetComponent<FollowAI>().target.name);
        Show("position", GameObject.Find("Position").GetComponent<Text>().text);
        Show("lap", laps.lapString.text);
        Show("time scale", Time.timeScale.ToString());
        // The first active dialog wins, in the order pause, lap, game dialog, sell; the game
        // dialog shows its Image sprite's name.
        Show("dialog", game.PauseDialoge.activeSelf ? "pause" : laps.lapCounterDialogue.activeSelf ? "lap"
            : game.Gamedialoge.activeSelf ? game.Gamedialoge.GetComponent<Image>().sprite.name
            : game.sell_dialgoue.activeSelf ? "sell: " + game.dialogueText.text : "none");
        // Label makes these objects inactive, so they read hidden until something activates them.
        Show("cash", game.MoneyScore.gameObject.activeSelf ? game.MoneyScore.text : "hidden");
        Show("car value", game.carValue.gameObject.activeSelf ? game.carValue.text : "hidden");
        Show("success stamp", game.successStamp.activeSelf ? "shown" : "hidden");
        Show("scene", Application.loadedLevel.ToString());
    }

    /// <summary>
    /// For each signal, the name of the first active lamp among red, yellow and green in its first
    /// lamp group; a two-way signal's second group is not read. Child leaves all lamps active, so
    /// an untouched signal reads red.
    /// </summary>
    static string Lamps(params GameObject[] signals)
    {
        return string.Join(" ", signals.Select(s => s.transform.GetChild(0))
            .Select(g => Enumerable.Range(0, 3).Select(g.GetChild).First(l => l.gameObject.activeSelf).name));
    }

    /// <summary>
    /// Prints only new or changed values, e.g. played 4.5 and position "2" gives "  4.5s  position:
    /// 2"; each label's first value always prints.
    /// </summary>
    static void Show(string what, string value)
    {
        string before;
        if (shown.TryGetValue(what, out before) && before == value) return;
        shown[what] = value;
        Console.WriteLine(string.Format("{0,5:F1}s  {1}: {2}", played, what, value));
    }
}

/// <summary>
/// The scenes as their scene files would hold them: objects, the real scripts and the fields the
/// Inspector sets.
/// </summary>
public static class Scenes
{
    public static MainMenuAds MainMenu()
    {
        MainMenuAds ads = new GameObject("Ads").AddComponent<MainMenuAds>();
        ads.my_text = Label("Ads Text", true);
        return ads;
    }

    /// <summary>A level scene: the camera with GameController, the cars, crossings, traffic and props.</summary>
    public static GameController Level()
    {
        // Named Main Camera because Timer finds GameController with GameObject.Find("Main
        // Camera").
        GameObject camera = new GameObject("Main Camera");
        GameController game = camera.AddComponent<GameController>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<AudioListener>();
        camera.AddComponent<soundManager>().hornSound = Named<AudioClip>("horn");
        game.isRacingMode = true;
        // Index 0 is the player car from PlayerCar; the other three are empty inactive objects.
        game.cars = new[] { PlayerCar(), Hidden("Car 1"), Hidden("Car 2"), Hidden("Car 3") };
        game.Pausebutton = new GameObject("Pause Button");
        // Objects from Hidden start inactive and plain new GameObject ones active; Label takes its
        // state as an argument.
        game.PauseDialoge = Hidden("Pause Dialog");
        game.Gamedialoge = Hidden("Game Dialog");
        // Gives Report an Image whose sprite name it prints while the dialog is active.
        game.Gamedialoge.AddComponent<Image>();
        game.ResumeButton = new GameObject("Resume Button");
        game.MainMenu = new GameObject("Menu Button");
        game.Restart = new GameObject("Restart Button");
        game.Nextbutton = new GameObject("Next Button");
        game.watchVideoButton = Hidden("Watch Video Button");
        game.RestartGameDailog = Hidden("Restart Dialog");
        game.Mainmenudialog = Hidden("Main Menu Dialog");
        game.missionDialoug = Hidden("Mission Dialog");
        game.missionDialoug.AddComponent<Image>();
        game.missionOkBtn = new GameObject("Mission OK Button");
        game.timesUp = Named<Sprite>("times up");
        game.gameOver = Named<Sprite>("game over");
        game.levelComplete = Named<Sprite>("level complete");
        game.MoneyScore = Label("Money Score", false);
        game.TimeScore = Label("Time Score", false);
        game.carValue = Label("Car Value", false);
        game.failedStamp = Hidden("Failed Stamp");
        game.successStamp = Hidden("Success Stamp");
        game.successStamp.AddComponent<RectTransform>();
        game.successStamp.AddComponent<stamp>();
        game.TouchSound = Named<AudioClip>("touch");
        game.Fail = Named<AudioClip>("fail");
        game.Win = Named<AudioClip>("win");
        game.missions = Enumerable.Range(1, 8).Select(i => Named<Sprite>("mission " + i)).ToArray();
        game.race = new GameObject("Race Pedal");
        game.reverse = new GameObject("Reverse Pedal");
        game.leftSteer = new GameObject("Left Steer");
        game.rightSteer = new GameObject("Right Steer");
        game.resetButton = new GameObject("Reset Button");
        game.mapCamera = new GameObject("Map Camera");
        game.repair = Hidden("repair");
        game.nitro = Hidden("nitro");
        game.armor = Hidden("armor");
        game.speechBubbleDialgue = Hidden("Speech Bubble");
        game.starterCounterText = Label("Starter Counter", true);
        game.levelno = Label("Level Number", true);
        game.sell_dialgoue = Hidden("Sell Dialog");
        game.dialogueText = Label("Dialog Text", true);
        game.sell_button = Hidden("Sell Button");
        game.speechCotinueButton = new GameObject("Speech Continue Button");
        game.explicit_repair_dialogue = Hidden("Repair Dialog");

        GameObject ai = Place(new GameObject("AI Car"), 3, 0);
        targetAI route = ai.AddComponent<targetAI>();
        // Waypoints at (3,20), (23,20) and (23,0) on x and z; from the start at (3,0) each leg is
        // 20 units.
        route.targets = new[] { Trigger("0", 3, 20), Trigger("1", 23, 20), Trigger("2", 23, 0) }.Select(w => w.transform).ToArray();
        ai.AddComponent<FollowAI>().speed = 8;
        ai.AddComponent<EnemyCar>();
        positionCalculator ranking = new GameObject("Position Calculator").AddComponent<positionCalculator>();
        ranking.enemyPosition = new[] { game.cars[0].GetComponent<EnemyCar>(), ai.GetComponent<EnemyCar>() };
        ranking.playerPosition = Label("Position", true);

        signalManager crossing = new GameObject("Crossing").AddComponent<signalManager>();
        // Four signals of one lamp group each; the two-way crossing's signals have two groups.
        crossing.signal1 = Signal(1);
        crossing.signal2 = Signal(1);
        crossing.signal3 = Signal(1);
        crossing.signal4 = Signal(1);
        signalManager2 twoWay = new GameObject("Two-way Crossing").AddComponent<signalManager2>();
        twoWay.signal1 = Signal(2);
        twoWay.signal2 = Signal(2);

        GameObject traffic = Place(new GameObject("Traffic Car"), 50, 0);
        traffic.AddComponent<NavMeshAgent>().speed = 8;
        traffic.AddComponent<SWS.navMove>();
        traffic.AddComponent<trafficCar>();
        Place(new GameObject("Player Truck"), 50, 10).tag = "playerTruck";
        Place(new GameObject("Bus Stop"), 50, 18);

        new GameObject("Clock").AddComponent<timeSystem>().timer = Label("Clock Text", true);
        Label("Flashing Text", true).gameObject.AddComponent<textFlash>();
        new GameObject("Coin").AddComponent<rotate>();
        new GameObject("Sample").AddComponent<sampleSc>();
        return game;
    }

    /// <summary>Inactive until GameController activates the saved car.</summary>
    static GameObject PlayerCar()
    {
        // Built inactive, so the engine gives its scripts no Awake, Start or Update until it is
        // activated.
        GameObject car = Hidden("Player Car");
        car.tag = "playerCar";
        CarBodySwitcher switcher = car.AddComponent<CarBodySwitcher>();
        switcher.carBodies = Enumerable.Range(0, 3).Select(i => Child(car, "Body " + i).transform).ToArray();
        for (int i = 1; i < 3; i++) switcher.carBodies[i].GetComponent<Renderer>().enabled = false;
        LapCalculator laps = car.AddComponent<LapCalculator>();
        laps.lapCounterDialogue = Hidden("Lap Dialog");
        laps.lapString = Label("Lap Text", true);
        laps.wrongDirectionText = Label("Wrong Direction Text", true);
        laps.wrongDirectionText.enabled = false;
        // Finish trigger at z 40, ahead of the car's start at the origin along z; its box spans 12
        // on x.
        laps.finishLine = Trigger("Finish Line", 0, 40);
        laps.finishLine.tag = "Finish";
        // With mass 1200 a force adds force / 1200 × 0.02 to the velocity per physics step.
        car.AddComponent<Rigidbody>().mass = 1200;
        car.AddComponent<IncreaseGravity>().gravity = 20;
        car.AddComponent<EnemyCar>();
        car.AddComponent<CarController>();
        car.AddComponent<playerCarCollision>();
        return car;
    }

    /// <summary>Lamp groups of red, yellow and green lamps.</summary>
    static GameObject Signal(int groups)
    {
        // Each group is a Lamps child holding red, yellow and green in the order Lamps reads by
        // GetChild.
        GameObject signal = new GameObject("Signal");
        for (int g = 0; g < groups; g++)
        {
            GameObject lamps = Child(signal, "Lamps");
            foreach (string colour in new[] { "red", "yellow", "green" }) Child(lamps, colour);
        }
        return signal;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.AddComponent<Renderer>();
        return child;
    }

    static GameObject Place(GameObject thing, float x, float z)
    {
        // On the ground plane y 0, with a default 1x1x1 BoxCollider that Physics.Raycast can hit.
        thing.transform.position = new Vector3(x, 0, z);
        thing.AddComponent<BoxCollider>();
        return thing;
    }

    static GameObject Trigger(string name, float x, float z)
    {
        GameObject trigger = Place(new GameObject(name), x, z);
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        trigger.GetComponent<BoxCollider>().size = new Vector3(12, 2, 1);
        return trigger;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static Text Label(string name, bool active)
    {
        GameObject label = new GameObject(name);
        label.SetActive(active);
        return label.AddComponent<Text>();
    }

    static T Named<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }
}
