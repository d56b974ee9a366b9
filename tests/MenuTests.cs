/*
 * Tests the menu panel and the in-level Game_Play controls on the same stage. The menu tests open
 * build index 0 and cover level unlocking, the delayed level load with its ad request, sound,
 * rating and exit. The Game_Play tests cover the start countdown, pause and resume, and the clear,
 * fail and navigation buttons. Ad requests are checked through the console text collected since
 * Open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Menu_opens_the_button_after_each_cleared_level()
    {
        Stage.Open(0);
        var menu = Stage.Add<GUI_Panel>(Stage.Obj("Canvas"));
        PlayerPrefs.SetInt("Level_1", 1);
        // One frame gives the menu a chance to read the saved value before its buttons are
        // checked.
        Stage.Frame();
        Assert.True(menu.Levels[0].interactable);
        // Add fills Levels with fourteen buttons, and with Level_1 set only the first of them may
        // be pressed.
        Assert.All(menu.Levels.Skip(1), button => Assert.False(button.interactable));
    }

    [Fact]
    public void Play_asks_for_an_ad_and_loads_the_level_five_seconds_later()
    {
        Stage.Open(0);
        var menu = Stage.Add<GUI_Panel>(Stage.Obj("Canvas"));
        Stage.Frame();
        Assert.False(menu.Play_Level.activeSelf);
        // Choosing 2 leads to build index 3, after a wait of five seconds.
        menu.LevelsOnClick(2);
        Assert.True(menu.Play_Level.activeSelf);
        menu.Loading();
        Assert.Contains("Ad asked for: LoadAdCall", Stage.Output);
        Stage.Run(4.9f);
        Assert.Equal(0, Stage.Scene);
        Stage.Run(0.2f);
        Assert.Equal(3, Stage.Scene);
    }

    [Fact]
    public void Exit_rate_and_sound_buttons()
    {
        Stage.Open(0);
        var menu = Stage.Add<GUI_Panel>(Stage.Obj("Canvas"));
        Stage.Frame();
        // Sound off drops the listener volume to 0 and swaps the two sound icons; sound on
        // reverses both.
        menu.soundoff();
        Assert.Equal(0, AudioListener.volume);
        Assert.False(menu.sounds[0].activeSelf);
        Assert.True(menu.sounds[1].activeSelf);
        menu.soundon();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.sounds[0].activeSelf);
        Assert.False(menu.sounds[1].activeSelf);
        menu.Rate_US();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.gardensim", Stage.Output);
        menu.Exit_OnClick();
        Assert.True(menu.Exit.activeSelf);
        menu.Yes_Exit();
        // Confirming exit stops the engine run.
        Assert.False(Engine.IsRunning);
    }

    [Fact]
    public void Countdown_hides_the_controls_for_three_and_a_half_seconds()
    {
        Stage.Open(1);
        var play = Stage.Add<Game_Play>(Stage.Obj("Game_Play"));
        Stage.Frame();
        Assert.All(play.Controls, control => Assert.False(control.activeSelf));
        Assert.True(play.Start_game.activeSelf);
        // The controls stay hidden until 3.5 s have passed, then the start panel hides.
        Stage.Run(3.5f);
        Assert.All(play.Controls, control => Assert.True(control.activeSelf));
        Assert.False(play.Start_game.activeSelf);
    }

    [Fact]
    public void Pause_stops_time_and_holds_back_the_level_until_resumed()
    {
        var level = Stage.Level<Level_13_Script>(13);
        Stage.Frame();
        level.House_2_OnClick();
        Stage.Play.Pause_OnClick();
        Assert.True(Stage.Play.Paused.activeSelf);
        Assert.False(Stage.Play.MiniMap.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Ad asked for: PauseAdCall", Stage.Output);
        // With time scale at 0, ten seconds of running must not bring the purchase's clear.
        Stage.Run(10);
        Assert.False(Stage.Cleared);
        Stage.Play.Resume_OnClick();
        Assert.False(Stage.Play.Paused.activeSelf);
        Assert.True(Stage.Play.MiniMap.activeSelf);
        // After resuming, the clear comes 5.1 s later, matching Level 13's 4.9 to 5.1 s save
        // window.
        Stage.Run(5.1f);
        Assert.True(Stage.Cleared);
    }

    [Fact]
    public void Clear_saves_the_level_fail_shows_and_the_buttons_load_their_scenes()
    {
        Stage.Open(5);
        var play = Stage.Add<Game_Play>(Stage.Obj("Game_Play"));
        Stage.Frame();
        play.Cleared_Level();
        Assert.Equal(0, Time.timeScale);
        Assert.True(play.Cleared.activeSelf);
        // Clearing stores 1 under the active scene's name, here Level_5.
        Assert.Equal(1, PlayerPrefs.GetInt("Level_5"));
        Assert.Contains("Ad asked for: LevelCompleteAdCall", Stage.Output);
        play.Failed_Level();
        Assert.True(play.Failed.activeSelf);
        Assert.Contains("Ad asked for: LevelFailedAdCall", Stage.Output);
        play.Restart();
        Stage.Frame();
        Assert.Equal(5, Stage.Scene);
        // Unity's bool conversion is false for a destroyed object, so the reload has removed the
        // old Game_Play.
        Assert.False(play);
        play.Next();
        Stage.Frame();
        Assert.Equal(6, Stage.Scene);
        play.Menubutton();
        Stage.Frame();
        Assert.Equal(0, Stage.Scene);
    }
}
