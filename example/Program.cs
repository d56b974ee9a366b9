// The start: does Unity's part for the game on the engine stand-in in stubs/, and no more. It gives
// the build list, builds the menu and Level_1 scenes as the editor wires them, and plays as a person
// would: level 1 chosen from the menu, its three talks, the clear, and back to the menu.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The static fields point into the loaded scene, and BuildMenu and BuildLevel1 set them again on
/// each load, so they belong to a new scene only after a Frame has loaded it.
/// </summary>
static class Program
{
    static GUI_Panel menu;
    static Game_Play play;
    static GameObject player;
    static Level_1_Script level;
    static Dailogs_L1 talks;
    static GameObject[] zones;
    /// <summary>
    /// Last activeSelf seen for each watched object; null marks one not yet seen, which Frame
    /// records without writing a line.
    /// </summary>
    static readonly Dictionary<GameObject, bool?> watched = new Dictionary<GameObject, bool?>();
    /// <summary>
    /// Unscaled seconds the host has stepped, summed across scenes, for the stamps that Say writes.
    /// </summary>
    static double seconds;

    static int Main()
    {
        try
        {
            // Engine.Start clears PlayerPrefs and builds Menu, index 0, at once; Level_2 and
            // Level_3 have no builder, so loading either gives an empty scene.
            Engine.Start(("Menu", BuildMenu), ("Level_1", BuildLevel1), ("Level_2", null), ("Level_3", null));
            // The first step runs the menu's Start and records the watched objects' first states.
            Frame();
            // Levels[0] is Level_2_Button, since the buttons are numbered from 2 to 15.
            Expect(!menu.Levels[0].interactable, "the menu shows level 2 locked");
            Say("Level 1 is chosen and Play pressed.");
            menu.LevelsOnClick(0);
            menu.Loading();
            // At 64 frames a second, 5.1 s is 327 frames; the extra 0.1 s covers a load taking
            // effect only at the start of the next frame.
            Run(5.1f);
            Expect(SceneManager.GetActiveScene().name == "Level_1", "Level_1 loads 5 s after Play");
            Run(3.5f);
            Expect(play.Controls.All(control => control.activeSelf), "the controls show when the countdown ends");
            // Each man goes with his own zone, in build order, and with the object and answer
            // whose states end his talk.
            Talk(level.Men1, zones[0], level.D_Men1, talks.Start_Answer);
            Talk(level.Men2, zones[1], level.D_Men2, talks.Middle_Answer);
            Talk(level.Men3, zones[2], level.D_Men3, talks.Final_Answer);
            Run(3);
            Expect(play.Cleared.activeSelf && PlayerPrefs.GetInt("Level_1") == 1, "the level is cleared and \"Level_1\" saved");
            Say("Menu is pressed.");
            // The menu load stays pending until the next frame, so the Frame below builds the new
            // menu before its buttons are read.
            play.Menubutton();
            Frame();
            // PlayerPrefs outlive the scene load, so the saved "Level_1" is still there for the
            // new menu.
            Expect(menu.Levels[0].interactable, "the menu shows level 2 open");
            return 0;
        }
        catch (InvalidOperationException e)
        {
            // Expect's failures, like any InvalidOperationException, end the run with exit code 1;
            // other exceptions leave Main.
            Console.WriteLine(e.Message);
            return 1;
        }
    }

    static void BuildMenu()
    {
        // The last scene's objects are destroyed on load, so watching starts over with this
        // scene's objects.
        watched.Clear();
        menu = new GameObject("Canvas").AddComponent<GUI_Panel>();
        menu.Play_Level = Watch(new GameObject("Play_Level"));
        menu.Exit = Hidden("Exit");
        menu.sounds = new[] { new GameObject("Sound_On"), Hidden("Sound_Off") };
        menu.Levels = Enumerable.Range(2, 14).Select(n => new GameObject("Level_" + n + "_Button").AddComponent<Button>()).ToArray();
    }

    static void BuildLevel1()
    {
        watched.Clear();
        // The same three objects go to Game_Play.Controls and to the level script, so both scripts
        // act on one set and the checks on Controls cover the level script's fields.
        var controls = new[] { new GameObject("Joystick"), new GameObject("Touch"), new GameObject("Pause_BTN") };
        play = new GameObject("Game_Play").AddComponent<Game_Play>();
        play.Paused = Hidden("Paused");
        play.Cleared = Watch(Hidden("Cleared"));
        play.Failed = Hidden("Failed");
        play.Start_game = Watch(new GameObject("Start_game"));
        play.MiniMap = new GameObject("MiniMap");
        play.Controls = controls;

        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<BoxCollider>();
        player.AddComponent<AudioSource>();
        var animation = player.AddComponent<Animation>();
        level = player.AddComponent<Level_1_Script>();
        // Animation.CrossFade ignores a name it holds no state for, so each clip is added under
        // its own name.
        level.Talking = Clip(animation, "Talking");
        level.Walk = Clip(animation, "Walk");
        level.Idle = Clip(animation, "Idle");
        level.Joystick = controls[0];
        level.Touch = controls[1];
        level.Pause_BTN = controls[2];
        level.Cam = new GameObject("CloseUp_Camera");
        level.Main_Cam_Audio = new GameObject("Main Camera");
        level.Main_Cam_Audio.AddComponent<AudioSource>();
        level.Men1 = Man("Men1", "Job");
        // Men2 and Men3 start inactive, and a contact counts only while both objects are active,
        // so walking up to either gets no trigger messages until it shows.
        level.Men2 = Hidden(Man("Men2", "Jobb"));
        level.Men3 = Hidden(Man("Men3", "Jobbb"));
        level.D_Men1 = Watch(new GameObject("D_Men1"));
        level.D_Men2 = Watch(new GameObject("D_Men2"));
        level.D_Men3 = Watch(new GameObject("D_Men3"));

        talks = player.AddComponent<Dailogs_L1>();
        talks.Start_Text = Watch(new GameObject("Start_Text"));
        talks.Middle_Text = Watch(new GameObject("Middle_Text"));
        talks.Final_Text = Watch(new GameObject("Final_Text"));
        talks.Start_Answer = Watch(new GameObject("Start_Answer"));
        talks.Middle_Answer = Watch(new GameObject("Middle_Answer"));
        talks.Final_Answer = Watch(new GameObject("Final_Answer"));
        talks.Male1_Voice = new AudioClip { name = "Male1_Voice" };
        talks.Male1_Answer_Voice = new AudioClip { name = "Male1_Answer_Voice" };
        talks.Male2_Answer_Voice = new AudioClip { name = "Male2_Answer_Voice" };
        talks.Male3_Answer_Voice = new AudioClip { name = "Male3_Answer_Voice" };
        zones = new[] { "StartText", "MiddleText", "FinalText" }.Select(tag => Trigger(tag + "_Zone", tag)).ToArray();
    }

    /// <summary>The player walks into the man's trigger and his talk zone, and stays until the talk is over.</summary>
    static void Talk(GameObject man, GameObject zone, GameObject done, GameObject answer)
    {
        Say($"The player walks up to {man.name}.");
        // The trigger messages go out on the physics step of the next Frame, not here.
        Engine.BeginContact(player, man);
        Engine.BeginContact(player, zone);
        // Up to 30 s, 1920 frames, stopping as soon as the done object shows while the answer is
        // hidden.
        for (int frame = 0; frame < 30 / Engine.FrameSeconds && !(done.activeSelf && !answer.activeSelf); frame++) Frame();
        Expect(done.activeSelf && play.Controls.All(control => control.activeSelf), $"{man.name} swaps for {done.name} and the controls come back");
        Say("The talk is over and the player walks on.");
        // OnTriggerExit goes out on the next physics step, the first frame of the next talk or
        // Run.
        Engine.EndContact(player, man);
        Engine.EndContact(player, zone);
    }

    static GameObject Man(string name, string tag)
    {
        var man = Trigger(name, tag);
        man.AddComponent<Animation>();
        man.AddComponent<bl_MiniMapItem>();
        return Watch(man);
    }

    static GameObject Trigger(string name, string tag)
    {
        var trigger = new GameObject(name) { tag = tag };
        trigger.AddComponent<BoxCollider>();
        return trigger;
    }

    static AnimationClip Clip(Animation animation, string name)
    {
        var clip = new AnimationClip { name = name };
        animation.AddClip(clip, name);
        return clip;
    }

    static GameObject Hidden(string name) => Hidden(new GameObject(name));

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Watch(GameObject go)
    {
        watched[go] = null;
        return go;
    }

    static void Run(float time)
    {
        // Steps through Frame rather than Engine.Run so watched changes are written; 3 s gives 192
        // frames.
        for (int frame = 0; frame < time / Engine.FrameSeconds; frame++) Frame();
    }

    /// <summary>Steps a frame and writes what it showed or hid of the watched objects after their scene's first frame.</summary>
    static void Frame()
    {
        Engine.Step(Engine.FrameSeconds);
        seconds += Engine.FrameSeconds;
        // A null entry never equals activeSelf, so each new object passes once; the key snapshot
        // lets the loop write watched while walking it.
        foreach (var go in watched.Keys.ToList().Where(go => watched[go] != go.activeSelf))
        {
            if (watched[go] != null) Say($"{go.name} {(go.activeSelf ? "shows" : "hides")}");
            watched[go] = go.activeSelf;
        }
    }

    static void Expect(bool seen, string what)
    {
        if (!seen) throw new InvalidOperationException("Not as expected: " + what);
        Say("As expected: " + what + ".");
    }

    /// <summary>
    /// Seconds take six places with two decimals: after the first frame, 0.015625 s, a line starts
    /// "[  0.02 s]".
    /// </summary>
    static void Say(string line) => Console.WriteLine($"[{seconds,6:0.00} s] {line}");
}
