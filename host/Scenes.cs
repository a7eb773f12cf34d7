// The game's scenes, built in code as the editor would have saved them: objects, components and field values.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Build is the callback that Engine.Load calls after clearing the old scene. Each builder only
/// creates objects and sets fields; scripts get Awake and OnEnable afterwards, when Load goes live.
/// </summary>
static class Scenes
{
    /// <summary>
    /// A name not in the switch throws ArgumentException, which Engine.Start and Engine.Load pass
    /// on uncaught.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMein": MainMein(); break;
            case "GamePlay": GamePlay(); break;
            case "Sandbox": Sandbox(); break;
            default: throw new ArgumentException("no scene named " + scene);
        }
    }

    static void MainMein()
    {
        SoundManger sound = null;
        // The lambda captures the variable, not its value, so buttons made before the Music object
        // still reach the SoundManger assigned below.
        Action clickSound = () => sound.ButtonClickSound();

        var shop = Object("Shop");
        var selection = shop.AddComponent<CharaterSelecion>();
        for (int i = 0; i < 4; i++) Object("Dino" + i, shop);
        // Listeners run in the order they are passed, so the script's handler comes before the
        // click sound.
        Button("Left", null, selection.leftBtn, clickSound);
        Button("Right", null, selection.RightBtn, clickSound);
        selection.buyButton = Button("Buy", null, selection.buDino, clickSound).gameObject;
        // Price sits under the Buy button, so hiding Buy hides it too.
        selection.dinoprice = Text("Price", selection.buyButton);
        selection.play = Button("Play", null, selection.Confirm, clickSound).gameObject;
        selection.bonesamount = Text("Bones");
        selection.bonesamount1 = Text("Bones1");
        selection.Message = Text("Message", null, "Not enough bones").gameObject;
        selection.Message.AddComponent<DisableText>().time = 1;
        selection.Message.SetActive(false);

        var levels = Object("Levels");
        var levelSelection = levels.AddComponent<LevelSelection>();
        levelSelection.unlock = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Copied on each pass so each button's lambda keeps its own level. Capturing i instead
            // would give 10 to all of them.
            int level = i;
            levelSelection.unlock[i] = Object("Unlock" + i, levels);
            levelSelection.play[i] = Button("Level" + i, levels, () => levelSelection.ButtonClicked(level), clickSound);
            // Saved not interactable, so "click Level0" answers "no button to press" until
            // something changes the value.
            levelSelection.play[i].interactable = false;
        }
        levelSelection.totalbons = Text("TotalBones", levels);
        levelSelection.loading = Object("Loading", levels, false);
        Button("Start", levels, levelSelection.Loading, clickSound);

        var music = Object("Music");
        music.AddComponent<AudioSource>();
        sound = music.AddComponent<SoundManger>();
        sound.Sounds = new[] { new AudioClip { name = "Theme" }, new AudioClip { name = "Click" } };
        // Buton[0] is MusicOff and starts hidden; Buton[1] is MusicOn. Both call MusicOnOf.
        sound.Buton = new[] { Button("MusicOff", music, sound.MusicOnOf).gameObject, Button("MusicOn", music, sound.MusicOnOf).gameObject };
        sound.Buton[0].SetActive(false);
    }

    // A straight track along z: the Bone, the Log, CP1, CP2, CP3 and the Finish, with the Pit off to the right.
    // The rivals start 100 m behind the player.
    static void GamePlay()
    {
        var player = Object("Player", null, true, "player");
        // Kinematic, so the loop never moves it by its velocity; its box still takes part in
        // trigger checks.
        player.AddComponent<Rigidbody>().isKinematic = true;
        // The box spans z from 7.49 behind the player to 4.01 ahead. Against CP1 (z 100, depth 2)
        // the test is |z - 1.74 - 100| < 6.75, so the player touches it for z between 94.99 and
        // 108.49.
        Box(player, new Vector3(3.5f, 6.5f, 11.5f)).center = new Vector3(-0.02f, 3.45f, -1.74f);
        player.AddComponent<Animator>();
        var move = player.AddComponent<RigidbodyMOv>();
        var selection = player.AddComponent<PLayerSelection>();
        for (int i = 0; i < 4; i++) Object("Dino" + i, player);

        var mainCamera = Object("MainCamera", null, true, "MainCamera");
        mainCamera.AddComponent<Camera>();
        var follow = mainCamera.AddComponent<CmControl>();
        follow.target = player.transform;
        follow.offset = new Vector3(0, 10, -25);
        mainCamera.transform.position = follow.offset;
        var introCam = Object("IntroCam");
        introCam.AddComponent<Camera>();
        var introFollow = introCam.AddComponent<CameraFollow>();
        // CameraFollow's fields are private, so they are set by reflection, as the editor would
        // save them.
        Set(introFollow, "target", player.transform);
        Set(introFollow, "offsetPosition", new Vector3(6, 3, 12));

        // Four slots: CP1 to CP3 at z 100, 200 and 300, tagged waypoint, and the untagged Finish
        // at z 400 in the last slot.
        var checkpoints = new GameObject[4];
        for (int i = 0; i < 3; i++)
            checkpoints[i] = Trigger("CP" + (i + 1), new Vector3(0, 0, 100 * (i + 1)), new Vector3(40, 10, 2), "waypoint");
        var finish = checkpoints[3] = Trigger("Finish", new Vector3(0, 0, 400), new Vector3(40, 10, 2));
        var win = finish.AddComponent<gameWin>();

        var rivals = Object("Rivals");
        var enemies = rivals.AddComponent<Enemycontroller>();
        enemies.runTime = 5;
        string[] names = { "Raptor", "Dilo", "Comp" };
        // Index 0 is the player and indexes 1 to 3 are the rivals; this is the order handed to
        // ranking.players.
        var racers = new[] { player, null, null, null };
        for (int i = 0; i < 3; i++)
        {
            var rival = racers[i + 1] = Object(names[i], null, true, "obstacle");
            // The rivals start side by side at x -6, -12 and -18, at z -100.
            rival.transform.position = new Vector3(-6 * (i + 1), 0, -100);
            enemies.enemy[i] = rival;
            enemies.Anim[i] = rival.AddComponent<Animator>();
            Box(rival, new Vector3(3, 6, 10)).center = new Vector3(0, 3, 0);
            var run = rival.AddComponent<MoveForward>();
            // Straight for the Finish, where they stay: the ranking measures to the next checkpoint,
            // so a rival that ran on past it would fall behind a player who comes later.
            run.target = new[] { finish.transform };
            run.speed = 10;
            run.difference = 1;
            run.rotationSpeed = 1;
        }

        var race = Object("Race");
        var ranking = race.AddComponent<CheckPosition>();
        ranking.chkpoint = checkpoints;
        ranking.position = new float[4];
        ranking.positioning = new Text[4];
        for (int i = 0; i < 4; i++) ranking.positioning[i] = Text("Pos" + (i + 1), race);
        ranking.players = racers;

        var bone = Trigger("Bone", new Vector3(0, 0, 30), new Vector3(4, 4, 4));
        bone.AddComponent<runFast>();
        bone.AddComponent<RorateBone>();
        Trigger("Log", new Vector3(0, 0, 50), new Vector3(40, 4, 2)).AddComponent<OBstacle>();
        // The Pit covers x 25 to 55 and z 20 to 280. With the player's box the x test is |x - 0.02
        // - 40| < 16.75, so the player touches it once x passes 23.27 while z is between 16.01 and
        // 287.49.
        var gameOver = Trigger("Pit", new Vector3(40, 0, 150), new Vector3(30, 10, 260)).AddComponent<GameOVer>();
        var menu = Object("Menu");
        var pause = menu.AddComponent<Pausemenu>();
        // Adds Restart and Home to a panel; used for the game over, win and pause panels.
        void RestartAndHome(GameObject panel)
        {
            Button("Restart", panel, () => pause.OnClickButton("Restart"));
            Button("Home", panel, () => pause.OnClickButton("Home"));
        }
        gameOver.gamoverpanel = Object("GameOverPanel");
        RestartAndHome(gameOver.gamoverpanel);

        var counter = Object("Counter").AddComponent<UICounter>();
        counter.cam = introCam;
        // ShowText starts hidden, and the Countdown text under it is hidden with it.
        counter.shwtext = Object("ShowText", null, false);
        counter.countdown = Text("Countdown", counter.shwtext);
        counter.dinocontrol = Object("Controls");
        var controls = counter.dinocontrol.AddComponent<ButtonScriptes>();
        // Left and Right share one release handler; Run has its own pair.
        Control("Run", counter.dinocontrol, controls.OnPointerDown1, controls.OnPointerUp2);
        Control("Left", counter.dinocontrol, controls.OnPointerLeft, controls.OnPointerLeftright);
        Control("Right", counter.dinocontrol, controls.OnPointerRight, controls.OnPointerLeftright);
        // Jump is a button, so it is pressed with click, while Run, Left and Right take down and
        // up.
        Button("Jump", counter.dinocontrol, move.jumpbtn);

        win.gamwinpanel = Object("WinPanel");
        win.gamwintext = Text("WinText", win.gamwinpanel, "You win!").gameObject;
        win.gamlostext = Text("LostText", win.gamwinpanel, "You lost").gameObject;
        win.gamwinext = Text("WinExtra", win.gamwinpanel, "+200 bones").gameObject;
        win.postion = new GameObject[3];
        for (int i = 0; i < 3; i++) win.postion[i] = Text("Place" + (i + 2), win.gamwinpanel, "Place " + (i + 2)).gameObject;
        // Saved hidden: gameWin shows the texts that fit the place.
        foreach (var panelText in win.gamwinpanel.GetComponentsInChildren<Text>()) panelText.gameObject.SetActive(false);
        win.test = race;
        // One Next button serves both scripts. Its listeners run NextLevel first, then the pause
        // menu's Next.
        win.nextbnt = selection.nextbtn = Button("Next", win.gamwinpanel, selection.NextLevel, () => pause.OnClickButton("Next")).gameObject;
        RestartAndHome(win.gamwinpanel);

        Button("Pause", menu, () => pause.OnClickButton("pause"));
        pause.pauspanel = Object("PausePanel", menu, false);
        Button("Resume", pause.pauspanel, () => pause.OnClickButton("Resume"));
        RestartAndHome(pause.pauspanel);
        pause.loaing = Object("Loading", menu, false);

        // Ten root texts: Mission0 is labelled "Mission 1" and so on up to Mission9, labelled
        // "Mission 10". All are active.
        for (int i = 0; i < 10; i++) selection.MissionsP[i] = Text("Mission" + i, null, "Mission " + (i + 1)).gameObject;
    }

    // Scripts that neither game scene holds: a keyboard walker, and an agent on a path with a brake zone.
    static void Sandbox()
    {
        var mainCamera = Object("MainCamera", null, true, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.transform.position = new Vector3(0, 5, -10);

        var walker = Object("Walker");
        walker.AddComponent<CharacterMove>();
        walker.AddComponent<Animator>();
        walker.AddComponent<Rigidbody>().isKinematic = true;
        Box(walker, new Vector3(1, 2, 1));
        // The Gate sits at z 6. With the walker's 1 m box at x 0, the test |z - 6| < 1 holds for z
        // between 5 and 7.
        Trigger("Gate", new Vector3(0, 0, 6), new Vector3(6, 4, 1), "waypoint");

        var path = Object("Path").AddComponent<WayPoint>();
        Vector3[] corners = { new Vector3(40, 0, 0), new Vector3(40, 0, 20), new Vector3(60, 0, 20), new Vector3(60, 0, 0) };
        // The four corners, in order, make a 20 m square whose Points are children of Path.
        foreach (var corner in corners) Object("Point", path.gameObject).transform.position = corner;
        var runner = Object("Runner", null, true, "Player");
        runner.transform.position = corners[0];
        // 25 m/s over frames of 0.02 s moves the runner 0.5 m a frame, so each 20 m side takes 40
        // frames at time scale 1.
        runner.AddComponent<UnityEngine.AI.NavMeshAgent>().speed = 25;
        Box(runner, new Vector3(1, 2, 1));
        runner.AddComponent<NavMover>().path = path;
        // The zone straddles the second side, from (40,0,20) to (60,0,20). With the runner's 1 m
        // box the x test |x - 50| < 4.5 holds from x 45.5 to 54.5.
        Trigger("BrakeZone", new Vector3(50, 0, 20), new Vector3(8, 4, 4)).AddComponent<BrakZone>().targetspeed = 14;
    }

    /// <summary>
    /// Load sets live only after build, so Engine.Activated ignores any activation made while
    /// building. Awake and OnEnable come in Load's pass over active objects.
    /// </summary>
    static GameObject Object(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static Text Text(string name, GameObject parent = null, string text = "")
    {
        var label = Object(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Button(string name, GameObject parent, params Action[] onClick)
    {
        var button = Object(name, parent).AddComponent<Button>();
        foreach (var call in onClick) button.onClick.AddListener(call);
        return button;
    }

    static void Control(string name, GameObject parent, Action down, Action up)
    {
        var control = Object(name, parent).AddComponent<EventTrigger>();
        control.pointerDown.AddListener(down);
        control.pointerUp.AddListener(up);
    }

    /// <summary>
    /// Not a trigger by default. Physics only reports pairs where at least one box is a trigger, so
    /// two plain boxes never register a touch.
    /// </summary>
    static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Trigger(string name, Vector3 position, Vector3 size, string tag = "Untagged")
    {
        var g = Object(name, null, true, tag);
        g.transform.position = position;
        Box(g, size, true);
        return g;
    }

    // A private field that the editor saves.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
