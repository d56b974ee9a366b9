/*
 * Drives each level script through its scenario on a stage built by Stage, checking which objects
 * appear or hide and when. Each test opens the level's build index, tags the triggers the script
 * looks for, and hides the objects whose later activation it expects. It then walks the player in
 * and out of triggers with Enter and Leave, presses the script's button handlers, and advances
 * time with Run. Most tests end in ClearsIn, which checks when the level saves as cleared and that
 * the completion ad is asked for only once.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Brackets the moment of clearing: with seconds = 2.9, the level must still be uncleared at
    /// 2.6 s and cleared by 3.1 s, counted from the call.
    /// </summary>
    static void ClearsIn(float seconds)
    {
        // Cleared reads the PlayerPrefs key named after the active scene, so the level counts as
        // cleared only once it has stored 1 under its own scene name.
        Stage.Run(seconds - 0.3f);
        Assert.False(Stage.Cleared);
        Stage.Run(0.5f);
        Assert.True(Stage.Cleared);
        // Clears once: a resume from pause lets no second clear through.
        Stage.Play.Pause_OnClick();
        Stage.Play.Resume_OnClick();
        Stage.Run(15);
        // Output holds all console text since Open, and Single demands exactly one match over the
        // whole run.
        Assert.Single(Regex.Matches(Stage.Output, "LevelCompleteAdCall"));
    }

    /// <summary>The talk triggers tagged Job, Jobb and Jobbb; each talk shows the next speaker.</summary>
    static void Speakers(params GameObject[] men)
    {
        // Each speaker gets one more b than the one before, so a level can tell the three talk
        // triggers apart by tag alone.
        for (int i = 0; i < 3; i++) men[i].tag = "Job" + new string('b', i);
        // The second and third speakers start hidden, so the loop's later talks depend on the
        // level showing them.
        men[1].SetActive(false);
        men[2].SetActive(false);
    }

    [Fact]
    public void Level_1_three_talks_in_order_then_clear()
    {
        var level = Stage.Level<Level_1_Script>(1);
        Speakers(level.Men1, level.Men2, level.Men3);
        // Each tuple pairs a speaker with the object shown after the talk and that talk's length;
        // for 12 the checks fall at 1 s and then 12.1 s after entering.
        foreach (var (men, done, seconds) in new[] { (level.Men1, level.D_Men1, 12f), (level.Men2, level.D_Men2, 10f), (level.Men3, level.D_Men3, 10f) })
        {
            Stage.Enter(men);
            // The speaker's minimap marker must be removed as soon as contact begins, before any
            // time passes.
            Assert.True(men.GetComponent<bl_MiniMapItem>().Removed);
            Stage.Run(1);
            Assert.False(level.Joystick.activeSelf);
            Stage.Run(seconds - 0.9f);
            Assert.True(done.activeSelf);
            Assert.False(men.activeSelf);
            Assert.True(level.Joystick.activeSelf);
            // Leaving ends the contact so the next Enter is a fresh touch.
            Stage.Leave(men);
        }
        ClearsIn(2.9f);
    }

    [Fact]
    public void Level_2_owner_talk_then_the_plant_is_picked_and_dropped()
    {
        var level = Stage.Level<Level_2_Script>(2);
        var animation = Stage.Add<CharacterAnimation>();
        var carrying = Stage.Add<CharacterAnimation1>();
        var plant = Stage.Add<Plant_PickNdrop>();
        // Add wires empty fields by their own name, so without this Plant_PickNdrop would get a
        // separate object called Pick_Tri instead of the level's pick trigger.
        plant.Pick_Tri = level.Pick_Trig;
        level.Owner.tag = "Owner";
        level.Pick_Trig.tag = "Plant";
        plant.Drop_Trig.tag = "Drop";
        // Both triggers and the drop button start hidden, so the asserts below show that the
        // scripts switch them on.
        level.Pick_Trig.SetActive(false);
        plant.Drop_Trig.SetActive(false);
        plant.Drop_Button.SetActive(false);
        Stage.Enter(level.Owner);
        Assert.True(level.Pick_Trig.activeSelf);
        Stage.Run(7.1f);
        Assert.False(level.Owner.activeSelf);
        Assert.True(level.Owner_D.activeSelf);
        Stage.Leave(level.Owner);
        Stage.Enter(level.Pick_Trig);
        Assert.True(plant.PickButton.activeSelf);
        Stage.Leave(level.Pick_Trig);
        Stage.Enter(plant.Drop_Trig);
        // Reaching the drop spot before picking anything must not offer the drop button.
        Assert.False(plant.Drop_Button.activeSelf);
        Stage.Leave(plant.Drop_Trig);
        Stage.Enter(level.Pick_Trig);
        plant.Pick_OnClick();
        // Picking swaps the walking animation component for the carrying one.
        Assert.True(carrying.enabled);
        Assert.False(animation.enabled);
        Stage.Leave(level.Pick_Trig);
        Stage.Enter(plant.Drop_Trig);
        Assert.True(plant.Drop_Button.activeSelf);
        plant.Drop_OnClick();
        // The seven seconds are counted from the drop.
        ClearsIn(7);
    }

    [Fact]
    public void Level_3_four_sapling_rounds_each_open_the_next_then_clear()
    {
        var level = Stage.Level<Level_3_Script>(3);
        Stage.Add<CharacterAnimation>();
        Stage.Add<CharacterAnimation1>();
        var picks = new[] { level.Pick_Tri, level.Pick_Tri2, level.Pick_Tri3, level.Pick_Tri4 };
        var drops = new[] { level.Drop_Trig, level.Trig2, level.Trig3, level.Trig4 };
        // Tag numbers every trigger after the first, giving Plant, Plant2, Plant3 and Plant4; the
        // drops become Drop to Drop4.
        Stage.Tag(picks, "Plant");
        Stage.Tag(drops, "Drop");
        foreach (var drop in drops) drop.SetActive(false);
        level.PickButton.SetActive(false);
        // Touching the third sapling before the first must not offer the pick button.
        Stage.Enter(level.Pick_Tri3);
        Assert.False(level.PickButton.activeSelf);
        Stage.Leave(level.Pick_Tri3);
        for (int i = 0; i < 4; i++)
        {
            Stage.Enter(picks[i]);
            level.Pick_OnClick();
            Stage.Leave(picks[i]);
            Assert.True(drops[i].activeSelf);
            Stage.Enter(drops[i]);
            level.Drop_OnClick();
            Stage.Leave(drops[i]);
            Stage.Run(6.1f);
            Assert.True(level.Player.activeSelf);
            // The i == 3 test short-circuits, so the last round never indexes past the four picks;
            // every other round expects the next sapling's collider turned on.
            Assert.True(i == 3 || picks[i + 1].GetComponent<BoxCollider>().enabled);
        }
        ClearsIn(2.9f);
    }

    [Fact]
    public void Level_4_owner_gives_the_money_then_the_house_is_bought()
    {
        var level = Stage.Level<Level_4_Script>(4);
        level.Owner.tag = "Owner";
        level.House_Trig.tag = "Home";
        Stage.Enter(level.Owner);
        Stage.Run(2.2f);
        Assert.True(level.Give_Money.activeSelf);
        // After 2.2 s the give-money object is showing, and after 12.2 s in total it has been
        // swapped for the take-money one.
        Assert.False(level.TAke_Money.activeSelf);
        Stage.Run(10);
        Assert.False(level.Give_Money.activeSelf);
        Assert.True(level.TAke_Money.activeSelf);
        Assert.True(level.TotelMoneyGet.activeSelf);
        Stage.Leave(level.Owner);
        Stage.Enter(level.House_Trig);
        Assert.True(level.House_Store.activeSelf);
        // The store popup must stay up for about five seconds before the store button replaces it.
        Stage.Run(5.1f);
        Assert.False(level.House_Store.activeSelf);
        Assert.True(level.Store_BTN.activeSelf);
        level.House_1_OnClick();
        Assert.True(level.New_House.activeSelf);
        Assert.False(level.Old_House.activeSelf);
        ClearsIn(7);
    }

    [Fact]
    public void Level_5_talk_adds_the_money_and_buying_the_seeds_clears()
    {
        var level = Stage.Level<Level_5_Script>(5);
        level.Owner.tag = "Owner";
        level.Shop_Trig.tag = "Seeds";
        // The shop trigger starts hidden; the seeds are bought only after the talk.
        level.Shop_Trig.SetActive(false);
        Stage.Enter(level.Owner);
        Assert.False(level.Joy.activeSelf);
        Stage.Run(8.1f);
        Assert.True(level.TAke_Talk.activeSelf);
        Assert.True(level.Added.activeSelf);
        // After 8.1 s the talk objects show, the total-money object hides and the joystick
        // returns.
        Assert.False(level.Total_Money.activeSelf);
        Assert.True(level.Joy.activeSelf);
        Stage.Leave(level.Owner);
        Stage.Enter(level.Shop_Trig);
        Assert.True(level.Pick_BTN.activeSelf);
        level.Seeds_Buy();
        Assert.True(level.Seeds_InHand.activeSelf);
        ClearsIn(5);
    }

    [Fact]
    public void Level_6_car_stays_off_until_the_man_is_paid_then_the_van_clears()
    {
        var level = Stage.Level<Level_6_Script>(6);
        // Obj returns whatever object was already made under a name, so any wired field named Car
        // refers to this same object.
        var car = Stage.Obj("Car").AddComponent<RCC_CarControllerV3>();
        var man = Stage.Obj("Man", "Owner");
        level.HomeTrig.SetActive(false);
        Stage.Enter(man);
        Assert.False(car.enabled);
        Assert.True(level.Cam.activeSelf);
        Assert.False(level.JoyStick.activeSelf);
        // The car must still be off at 9.8 s and on by 10.2 s, which places its release between
        // those two times.
        Stage.Run(9.8f);
        Assert.False(car.enabled);
        Stage.Run(0.4f);
        Assert.True(car.enabled);
        Assert.True(level.HomeTrig.activeSelf);
        Assert.True(level.JoyStick.activeSelf);
        Stage.Leave(man);
        // The van trigger is matched by its Van tag.
        Stage.Enter(Stage.Obj("Van", "Van"));
        Assert.True(level.Final_Cam.activeSelf);
        ClearsIn(2);
    }

    [Fact]
    public void Level_7_four_planting_spots_in_order_then_clear_and_home()
    {
        var level = Stage.Level<Level_7_Script>(7);
        var spots = new[] { level.Drop_Trig, level.Trig2, level.Trig3, level.Trig4 };
        Stage.Tag(spots, "Drop");
        // Only the first spot starts active; each later spot, and the home trigger, must be
        // switched on by the level.
        foreach (var spot in new[] { level.Trig2, level.Trig3, level.Trig4, level.HomeTrig }) spot.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            Assert.True(spots[i].activeSelf);
            Stage.Enter(spots[i]);
            level.Drop_OnClick();
            Assert.False(level.Player.activeSelf);
            Stage.Leave(spots[i]);
            Stage.Run(5.1f);
            Assert.True(level.Player.activeSelf);
            // Each finished spot turns off its own collider, so it cannot be planted twice.
            Assert.False(spots[i].GetComponent<BoxCollider>().enabled);
        }
        Assert.True(level.Final_Cam.activeSelf);
        Stage.Run(1);
        // The home trigger appears about a second after the final camera.
        Assert.True(level.HomeTrig.activeSelf);
        ClearsIn(2);
    }

    [Fact]
    public void Level_8_holding_water_completes_each_spot_in_order()
    {
        var level = Stage.Level<Level_8_Script>(8);
        var spots = new[] { level.Drop_Trig, level.Trig2, level.Trig3, level.Trig4 };
        Stage.Tag(spots, "Drop");
        level.Plant_Show.SetActive(false);
        level.Drop_Button.SetActive(false);
        // The second spot must not offer the drop button while the first is still pending.
        Stage.Enter(level.Trig2);
        Assert.False(level.Drop_Button.activeSelf);
        Stage.Leave(level.Trig2);
        Stage.Enter(level.Drop_Trig);
        Stage.Leave(level.Drop_Trig);
        // Watering starts outside any spot and continues after entering the first.
        level.Water_on();
        Stage.Run(2);
        level.Water_Off();
        Stage.Enter(level.Drop_Trig);
        level.Water_on();
        Stage.Run(1);
        level.Water_Off();
        Stage.Frame();
        // After the earlier watering outside the spot and one second inside it, the fill must
        // stand at exactly 1, with the plant still hidden.
        Assert.Equal(1, level.WaterFill.fillAmount);
        Assert.False(level.Plant_Show.activeSelf);
        for (int i = 0; i < 4; i++)
        {
            // The player is still inside the first spot from above, so only the later spots are
            // entered.
            if (i > 0) Stage.Enter(spots[i]);
            level.Water_on();
            Stage.Run(2);
            Assert.False(spots[i].GetComponent<BoxCollider>().enabled);
            // Two seconds of watering finish a spot: its collider turns off and, except after the
            // last, the next spot's collider turns on.
            Assert.True(i == 3 || spots[i + 1].GetComponent<BoxCollider>().enabled);
            Stage.Leave(spots[i]);
        }
        Assert.True(level.Plant_Show.activeSelf);
        Assert.True(level.Final_Cam.activeSelf);
        level.Water_on();
        Stage.Run(2);
        ClearsIn(0.9f);
    }

    [Fact]
    public void Level_10_talk_then_the_delivery_then_clear()
    {
        var level = Stage.Level<Level_10_Script>(10);
        level.Men1.tag = "Job";
        Stage.Enter(level.Men1);
        Assert.False(level.JoyStik.activeSelf);
        // The talk lasts about ten seconds, then the delivery object and final camera appear and
        // the player is hidden.
        Stage.Run(10.1f);
        Assert.True(level.D_Men1.activeSelf);
        Assert.True(level.Deliverymen.activeSelf);
        Assert.True(level.finalcam.activeSelf);
        Assert.False(level.Player.activeSelf);
        ClearsIn(4.9f);
    }

    [Fact]
    public void Level_11_three_talks_give_the_orders_in_turn_then_clear()
    {
        var level = Stage.Level<Level_11_Script>(11);
        Speakers(level.Men1, level.Men2, level.Men3);
        foreach (var (men, order, seconds) in new[] { (level.Men1, level.Order_1, 11f), (level.Men2, level.Order_2, 12f), (level.Men3, level.Order_3, 13f) })
        {
            Stage.Enter(men);
            // For an 11 s talk the order must still be hidden at about 10.8 s and shown by 11.1 s.
            Stage.Run(seconds - 0.2f);
            Assert.False(order.activeSelf);
            Stage.Run(0.3f);
            Assert.True(order.activeSelf);
            Stage.Leave(men);
        }
        ClearsIn(2.9f);
    }

    [Fact]
    public void Level_12_three_pick_and_drop_rounds_with_their_ticks_then_clear()
    {
        var level = Stage.Level<Level_12_Script>(12);
        Stage.Add<CharacterAnimation>();
        Stage.Add<CharacterAnimation1>();
        Stage.Add<level12Parking>();
        var picks = new[] { level.Pick_Trig1, level.Pick_Trig2, level.Pick_Trig3 };
        var drops = new[] { level.Drop_Trig1, level.Drop_Trig2, level.Drop_Trig3 };
        var ticks = new[] { level.Red_Tick1, level.Red_Tick2, level.Red_Tick3 };
        // The triggers are tagged Pick, Pick2 and Pick3, and Drop, Drop2 and Drop3.
        Stage.Tag(picks, "Pick");
        Stage.Tag(drops, "Drop");
        foreach (var tick in ticks) tick.SetActive(false);
        Stage.Frame();
        // A drop pressed before anything is picked must leave the player visible.
        level.Drop_OnClick();
        Assert.True(level.Player.activeSelf);
        for (int i = 0; i < 3; i++)
        {
            Stage.Enter(picks[i]);
            level.Pick_OnClick();
            Stage.Leave(picks[i]);
            Stage.Enter(drops[i]);
            level.Drop_OnClick();
            Assert.False(level.Player.activeSelf);
            Stage.Leave(drops[i]);
            Stage.Run(3.6f);
            Assert.True(ticks[i].activeSelf);
            // Each round takes about 3.6 s, after which it shows its tick and removes the drop
            // spot's minimap marker.
            Assert.True(drops[i].GetComponent<bl_MiniMapItem>().Removed);
        }
        ClearsIn(2.9f);
    }

    [Fact]
    public void Level_13_store_opens_at_home_and_buying_the_house_clears()
    {
        var level = Stage.Level<Level_13_Script>(13);
        // The level has no field named Home, so the test makes and tags the object itself.
        Stage.Enter(Stage.Obj("Home", "Home"));
        Assert.True(level.House_Store.activeSelf);
        Assert.True(level.Store_BTN.activeSelf);
        level.House_2_OnClick();
        Assert.True(level.New_House.activeSelf);
        Assert.False(level.Old_House.activeSelf);
        Stage.Run(4.9f);
        // The save under Level_13 lands between 4.9 s and 5.1 s after the purchase.
        Assert.Equal(0, PlayerPrefs.GetInt("Level_13"));
        Stage.Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level_13"));
    }
}
