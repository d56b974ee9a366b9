/*
 * Tests single game scripts: each calls Stage.Open, adds the script under test with Stage.Add,
 * then drives it with enters, leaves, Engine contacts and timed runs, checking which objects show
 * and whether audio plays. Timed checks straddle each expected moment by a few tenths of a second.
 */
using System;
using UnityEngine;
using Xunit;

public class HelperTests
{
    /// <summary>
    /// Each row gives the script, the zone's tag, the prefix of its _Text and _Answer objects,
    /// seconds from the leave until the answer shows, how long it stays, and whether leaving stops
    /// the voice; convo_StoreMen pairs a MiddleText zone with Start objects.
    /// </summary>
    [Theory]
    [InlineData(typeof(Dailogs_L1), "StartText", "Start", 5, 7, true)]
    [InlineData(typeof(Dailogs_L1), "MiddleText", "Middle", 5, 5, true)]
    [InlineData(typeof(Dailogs_L1), "FinalText", "Final", 5, 6, true)]
    [InlineData(typeof(Dailogs_L11), "StartText", "Start", 8, 3, true)]
    [InlineData(typeof(Dailogs_L11), "MiddleText", "Middle", 8, 4, true)]
    [InlineData(typeof(Dailogs_L11), "FinalText", "Final", 8, 5, true)]
    [InlineData(typeof(Dailog_L2), "StartText", "Start", 3, 4, false)]
    [InlineData(typeof(Dailog_L6), "StartText", "Start", 5, 5, true)]
    [InlineData(typeof(Dailogs_L10), "StartText", "Start", 5, 5, true)]
    [InlineData(typeof(convo_StoreMen), "MiddleText", "Start", 6, 5, false)]
    public void Dialogue_shows_the_line_then_the_answer_at_its_times(Type script, string zoneTag, string part, float lineSeconds, float answerSeconds, bool exitSilences)
    {
        Stage.Open(1);
        Stage.Add(script);
        var zone = Stage.Obj("Zone", zoneTag);
        var line = Stage.Obj(part + "_Text");
        var answer = Stage.Obj(part + "_Answer");
        var voice = Stage.Player.GetComponent<AudioSource>();
        Stage.Enter(zone);
        Assert.True(line.activeSelf);
        Assert.True(voice.isPlaying);
        Stage.Leave(zone);
        Assert.False(line.activeSelf);
        Assert.Equal(!exitSilences, voice.isPlaying);
        // The answer must appear between lineSeconds - 0.2 and + 0.1 after the leave: for
        // Dailogs_L1's start, hidden at 4.8 s, shown at 5.1 s.
        Stage.Run(lineSeconds - 0.2f);
        Assert.False(answer.activeSelf);
        Stage.Run(0.3f);
        Assert.True(answer.activeSelf);
        Assert.True(voice.isPlaying);
        // These runs end at lineSeconds + answerSeconds - 0.2 and + 0.1, so Dailogs_L1's start
        // answer must still show at 11.8 s and be gone, voice silent, at 12.1 s.
        Stage.Run(answerSeconds - 0.3f);
        Assert.True(answer.activeSelf);
        Stage.Run(0.3f);
        Assert.False(answer.activeSelf);
        Assert.False(voice.isPlaying);
    }

    [Fact]
    public void Dailog_L5_owner_answers_at_once_and_mutes_the_music_for_three_seconds()
    {
        Stage.Open(5);
        var talk = Stage.Add<Dailog_L5>();
        var owner = Stage.Obj("Owner", "Owner");
        var music = talk.cam.GetComponent<AudioSource>();
        // Entering shows the answer and disables the camera's music at once; both must last past
        // 2.8 s but not 3.1 s.
        Stage.Enter(owner);
        Assert.True(talk.Start_Answer.activeSelf);
        Assert.False(music.enabled);
        Stage.Run(2.8f);
        Assert.True(talk.Start_Answer.activeSelf);
        Stage.Run(0.3f);
        Assert.False(talk.Start_Answer.activeSelf);
        Assert.True(music.enabled);
        // A second visit mutes again, and leaving before its 3 s end must restore the music and
        // hide the answer.
        Stage.Leave(owner);
        Stage.Enter(owner);
        Assert.False(music.enabled);
        Stage.Leave(owner);
        Assert.False(talk.Start_Answer.activeSelf);
        Assert.True(music.enabled);
    }

    [Fact]
    public void Parking_shows_the_text_then_closes_the_spot_after_four_seconds()
    {
        Stage.Open(1);
        var guide = Stage.Add<parking>();
        guide.parktrig.tag = "Parking";
        // The spot must carry the Parking tag for the enter to count.
        Stage.Enter(guide.parktrig);
        Assert.False(guide.Park_Arrow.activeSelf);
        Assert.True(guide.ParkText.activeSelf);
        Stage.Run(4.1f);
        Assert.False(guide.ParkText.activeSelf);
        Assert.False(guide.parktrig.activeSelf);
    }

    [Fact]
    public void LastPArking_reveals_the_three_spots_in_turn()
    {
        Stage.Open(11);
        var guide = Stage.Add<LastPArking>();
        var spots = new[] { guide.parktrig, guide.parktrig2, guide.parktrig3 };
        var arrows = new[] { guide.Park_Arrow, guide.Park_Arrow2, guide.Park_Arrow3 };
        var jobs = new[] { Stage.Obj("Job", "Job"), Stage.Obj("Jobb", "Jobb") };
        Stage.Tag(spots, "Parking");
        // Spots two and three start hidden with their arrows and minimap icons off, so each must
        // be shown by the step before it.
        for (int i = 1; i < 3; i++)
        {
            spots[i].SetActive(false);
            spots[i].GetComponent<bl_MiniMapItem>().enabled = false;
            arrows[i].SetActive(false);
        }
        for (int i = 0; i < 3; i++)
        {
            Assert.True(spots[i].activeSelf && arrows[i].activeSelf && spots[i].GetComponent<bl_MiniMapItem>().enabled);
            Stage.Enter(spots[i]);
            Assert.False(arrows[i].activeSelf);
            Assert.True(guide.ParkText.activeSelf);
            Stage.Run(5.1f);
            Assert.False(guide.ParkText.activeSelf);
            Assert.False(spots[i].activeSelf);
            Assert.True(spots[i].GetComponent<bl_MiniMapItem>().Removed);
            Stage.Leave(spots[i]);
            // Entering Job after the first spot and Jobb after the second must show the next spot,
            // arrow and icon for the loop's opening check.
            if (i < 2) Stage.Enter(jobs[i]);
        }
    }

    [Fact]
    public void level12Parking_particles_while_parked_an_exit_shows_the_arrow_and_the_timer_still_hides_it()
    {
        Stage.Open(12);
        var guide = Stage.Add<level12Parking>();
        guide.parktrig.tag = "Parking";
        guide.parktrig2.SetActive(false);
        Stage.Enter(guide.parktrig);
        Assert.True(guide.Partical.activeSelf);
        Assert.False(guide.Park_Arrow.activeSelf);
        Stage.Leave(guide.parktrig);
        Assert.False(guide.Partical.activeSelf);
        Assert.True(guide.Park_Arrow.activeSelf);
        Stage.Run(5);
        Assert.False(guide.Park_Arrow.activeSelf);
        Assert.False(guide.parktrig.activeSelf);
        // The second spot and its arrow must show once an object tagged Drop is entered.
        Stage.Enter(Stage.Obj("Drop", "Drop"));
        Assert.True(guide.parktrig2.activeSelf);
        Assert.True(guide.Park_Arrow2.activeSelf);
    }

    [Fact]
    public void DestroyCol_removes_its_object_when_the_player_enters_and_not_for_another_tag()
    {
        Stage.Open(1);
        var box = Stage.Obj("Box");
        var col = Stage.Add<DestroyCol>(box);
        Engine.BeginContact(Stage.Obj("Car", "Car"), box);
        // Contacts begun through Engine send messages only on the next physics step, so one frame
        // is stepped.
        Stage.Frame();
        Assert.True(col.Destroyy);
        Stage.Enter(box);
        Assert.False(col.Destroyy);
    }

    [Fact]
    public void Rotate_turns_about_the_other_object_by_speed_degrees_a_second()
    {
        Stage.Open(1);
        var moon = Stage.Obj("Moon");
        moon.transform.position = new Vector3(3, 0, 0);
        var rotate = Stage.Add<Rotate>(moon);
        rotate.Object.transform.position = new Vector3(2, 0, 0);
        rotate.offset = new Vector3(0, 1, 0);
        rotate.speed = 90;
        // RotateAround turning (3,0,0) a quarter turn about the y axis through (2,0,0) gives
        // (2,0,-1); three decimal places allow for float rounding.
        Stage.Run(1);
        Assert.Equal(2, moon.transform.position.x, 3);
        Assert.Equal(-1, moon.transform.position.z, 3);
    }

    [Fact]
    public void CharacterAnimation_walks_while_the_joystick_moves_and_idles_while_centred()
    {
        Stage.Open(3);
        Stage.Add<CharacterAnimation>();
        var carrying = Stage.Add<CharacterAnimation1>();
        // Disabled, the carrying set gets no Update, so only the empty-handed set picks the clip.
        carrying.enabled = false;
        var animation = Stage.Player.GetComponent<Animation>();
        // With no axis set both read 0, so the first frame cross-fades to Idle.
        Stage.Frame();
        Assert.True(animation.IsPlaying("Idle"));
        ETCInput.SetAxis("Horizontal", 1);
        Stage.Frame();
        // The axis goes back to 0 before the check because ETCInput keeps it for later tests; no
        // frame runs in between, so Walk still plays.
        ETCInput.SetAxis("Horizontal", 0);
        Assert.True(animation.IsPlaying("Walk"));
    }
}
