/*
 * Drives the whole game through Host commands, one test per feature, and finds objects by the
 * names that Host's Wire and Hit give them. Each test begins with GameTest's fresh start, and most
 * call its Start helper, which saves a level and clicks through the menu and the tap. Timed checks
 * rest on wait, which runs seconds times 32 frames, rounded; a hit or click adds one frame of its
 * own. Ad checks compare the AndroidUnity counter before and after a command.
 */
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game offers, from the menu through the run to the finish, ads and sounds.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Menu_plays_the_saved_level()
    {
        Assert.True(Shows("menu"));
        Assert.False(Shows("loading"));
        Run("click menu PlayGame");
        Assert.Equal(1, Scene);
        // The fresh prefs file holds no level, and it reads 1 once PlayGame has run.
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void Level_HUD_shows_the_level()
    {
        PlayerPrefs.SetInt("level", 3);
        Run("click menu PlayGame");
        Assert.Equal("关卡 3", UiManager.instance.levelNo.text);
        Assert.False(Shows("winpanel"));
        Assert.False(Shows("losspanel"));
        // levelnum1 and levelnum2 are the blanks that Wire made for the levelnum script's fields.
        Assert.Equal("3", Find("levelnum1").GetComponent<Text>().text);
        Assert.Equal("4", Find("levelnum2").GetComponent<Text>().text);
    }

    [Fact]
    public void Tap_starts_the_run()
    {
        Start();
        Assert.False(Shows("taptostart"));
        Assert.True(Player.PlayerAnim[0].bools["walk"]);
        Assert.Equal(8, Player.spline.followSpeed);
        Assert.Equal("负债", Player.statusText.text);
        Assert.Equal(Color.red, Player.statusText.color);
        Assert.Equal(0.01f, Player.gaugeImg.fillAmount);
        Assert.Equal(0, Player.levelCash);
    }

    [Fact]
    public void Player_runs_the_track_and_steers()
    {
        Start();
        var z = Player.transform.position.z;
        Run("wait 1");
        // wait 1 is 32 frames of 1/32 s at follow speed 8, so the stub track moves z by exactly 8.
        Assert.Equal(z + 8, Player.transform.position.z);
        Run("swipe 10");
        // swipe sets Mouse X to 10 for a single frame; the expected x is 5 × 10 × Deg2Rad, about
        // 0.8727.
        Assert.Equal(5 * 10 * 0.0174532924, Player.transform.position.x, 5);
    }

    [Fact]
    public void Cash_adds_one()
    {
        Start();
        Run("hit Cash");
        Assert.Equal(1, Player.levelCash);
        Assert.True(Player.cashParticleWin.isPlaying);
    }

    [Theory]
    [InlineData("incremente", 10, 260)]
    [InlineData("decrease", 10, 240)]
    [InlineData("multi", 2, 500)]
    [InlineData("div", 3, 83)]
    [InlineData("taxes", 15, 213)]
    [InlineData("rdm_taxes", 15, 287)]
    [InlineData("fls", 9, 248)]
    [InlineData("tr", 9, 252)]
    public void Gate_operations_round_toward_zero(string operation, int number, int cash)
    {
        Start();
        Player.levelCash = 250;
        Run($"hit opera {operation} {number}");
        Assert.Equal(cash, Player.levelCash);
    }

    [Theory]
    [InlineData(-1, "负债", 0.03, "red", -1, 0)]
    [InlineData(149, "负债", 0.01, "red", -1, 1)]
    [InlineData(150, "贫穷", 0.3, "cyan", 7, 1)]
    [InlineData(300, "贫穷", 0.6, "cyan", 20, 1)]
    [InlineData(450, "贫穷", 0.9, "cyan", 20, 1)]
    [InlineData(451, "得体", 1.353, "cyan", 30, 1)]
    [InlineData(600, "得体", 1.8, "cyan", 30, 1)]
    [InlineData(800, "富贵", 2.4, "cyan", 40, 0)]
    [InlineData(1000, "富贵", 3.0, "black", 50, 0)]
    [InlineData(1001, "富贵", 3.003, "cyan", 60, 0)]
    public void Tier_edges(int cash, string status, double fill, string colour, int lastMoney, int changeDress)
    {
        var colours = new Dictionary<string, Color> { ["red"] = Color.red, ["cyan"] = Color.cyan, ["black"] = Color.black };
        PlayerPrefs.SetInt("ChangeDress", 1);
        Start();
        Player.levelCash = cash;
        // Three frames are enough for Update to apply the tier of the cash set just before.
        Run("wait 0.1");
        Assert.Equal(status, Player.statusText.text);
        Assert.Equal(fill, Player.gaugeImg.fillAmount, 3);
        Assert.Equal(colours[colour], Player.gaugeImg.color);
        // All 61 CareerMoney objects are checked; a lastMoney of -1 means none of them shows and
        // bag0 is hidden too.
        for (var i = 0; i <= 60; i++)
            Assert.Equal(i <= lastMoney, Shows("CareerMoney" + i));
        Assert.Equal(lastMoney >= 0, Shows("bag0"));
        Assert.Equal(changeDress, PlayerPrefs.GetInt("ChangeDress"));
    }

    [Theory]
    [InlineData("astronaut", 0, 450)]
    [InlineData("ceo", 1, 650)]
    [InlineData("footballer", 2, 750)]
    [InlineData("judge", 3, 650)]
    [InlineData("nba", 4, 660)]
    [InlineData("president", 5, 1080)]
    [InlineData("rapper", 6, 450)]
    [InlineData("swat", 7, 480)]
    [InlineData("thief", 8, 430)]
    public void Career_figure_opens_the_hit_window(string figure, int index, int amount)
    {
        Start();
        var ads = Ads;
        Run("hit " + figure);
        Assert.True(Shows("HitWindow"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ads + 1, Ads);
        for (var i = 0; i < 9; i++)
            Assert.Equal(i == index, Shows("otherPlayers" + i));
        Assert.Equal(amount, Player.levelCash);
        Run("click player CloseHitWindow");
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("bottom3", 2, 0, 6)]
    [InlineData("top2", 24, 23, 28)]
    [InlineData("dress2", 34, 33, 36)]
    [InlineData("shoes4", 32, 29, 32)]
    public void Outfit_shows_one_item_of_its_group(string outfit, int shown, int first, int last)
    {
        Start();
        Run("hit " + outfit);
        // Only the outfit's group, Dresses first to last, is checked.
        for (var i = first; i <= last; i++)
            Assert.Equal(i == shown, Shows("Dresses" + i));
    }

    [Fact]
    public void Mud_opens_the_bad_window()
    {
        Start();
        var ads = Ads;
        Run("hit mud");
        Assert.True(Shows("BadWindow"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ads + 1, Ads);
        Assert.True(Player.mudfx.isPlaying);
        Run("leave mud");
        Assert.False(Player.mudfx.isPlaying);
        Run("click player CloseBadWindow");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Obstacle_and_jump()
    {
        Start();
        // ceo shows otherPlayers1 first, so the obstacle has a figure to hide.
        Run("hit ceo", "click player CloseHitWindow", "hit obstacle");
        Assert.False(Shows("otherPlayers1"));
        Assert.False(Shows("MoneyParent"));
        Run("hit jump");
        Assert.True(Player.PlayerAnim[0].bools["dive"]);
        Assert.False(Shows("gauge"));
        Assert.False(Shows("statusText"));
    }

    [Fact]
    public void Finish_halts_the_run_and_wins()
    {
        Start();
        var ads = Ads;
        Run("hit Finish");
        Assert.True(Shows("winFX"));
        // wait 0.9 runs 29 frames (28.8 rounded); with the hit's own frame, 30 frames or 0.9375 s
        // have passed, and the next three bring it to about 1.03 s.
        Run("wait 0.9");
        Assert.Equal(8, Player.spline.followSpeed);
        Run("wait 0.1");
        Assert.Equal(0, Player.spline.followSpeed);
        Assert.True(Shows("finishCam") && Shows("finishGirl") && Player.waterfx.isPlaying);
        // wait 3.4 runs 109 frames, 139 in all or about 4.34 s; the next three frames, about 4.44
        // s, bring the panel.
        Run("wait 3.4");
        Assert.False(Shows("winpanel"));
        var log = Run("wait 0.1");
        Assert.True(Shows("winpanel"));
        Assert.Contains("LevelCom", log);
        Assert.Contains("vibrate", log);
        Assert.Equal(ads + 1, Ads);
    }

    [Fact]
    public void Next_level_and_restart()
    {
        Start(2);
        Run("click ui nextlevel");
        Assert.Equal(3, Scene);
        Run("click ui restartlevel");
        Assert.Equal(3, Scene);
        // Assigning the file drops the cached values, so GetInt rereads the level from disk.
        PlayerPrefs.file = PlayerPrefs.file;
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void Ads_show_the_cached_interstitial_once_a_level()
    {
        Start();
        var log = Run("click ui Ads", "click ui Ads");
        // A second Ads click in the same level shows nothing more, although an interstitial is
        // cached again.
        Assert.Single(log.Split('\n'), line => line.Contains("interstitial shown"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
        Assert.Contains("interstitial shown", Run("click ui restartlevel", "click ui Ads"));
    }

    [Fact]
    public void Shop_item_sells_when_the_cash_covers_its_price()
    {
        Start();
        var ads = Ads;
        Player.levelCash = 10;
        // 10 cash against a price of 4 leaves 6.
        Run("hit shop 4");
        Assert.True(Shows("ChangeSucessWindow"));
        Assert.Equal(6, Player.levelCash);
        Assert.Equal(ads + 1, Ads);
        Assert.Equal(new Color(0, 1, 0), Find("priceTag0").GetComponent<MeshRenderer>().material.color);
        Assert.True(Find("shop").GetComponent<BoxCollider>().enabled);
        Run("wait 1");
        Assert.True(Exists("shop"));
        // The item outlives a full second and goes only after the window is closed.
        Run("click player CloseChangeWindow", "wait 0.1");
        Assert.False(Exists("shop"));
    }

    [Fact]
    public void Power_up_removes_its_parent()
    {
        Start();
        Run("hit powerup");
        // The hit reaches the pickup child, yet its powerup parent is gone.
        Assert.False(Exists("powerup"));
    }

    [Fact]
    public void Goal_shows_the_pops_then_the_win_panel()
    {
        Start();
        // hit goal is a plain goal-tagged object, and only the player's scripts act on it; wait
        // 0.4 is 13 frames, 14 or 0.4375 s with the hit's frame.
        Run("hit goal", "wait 0.4");
        Assert.False(Shows("pop"));
        Run("wait 0.1");
        Assert.True(Shows("pop") && Shows("pop1"));
        Run("wait 0.9");
        Assert.False(Shows("winpanel"));
        var log = Run("wait 0.1");
        Assert.True(Shows("winpanel"));
        Assert.Contains("LevelCom", log);
        Assert.Contains("vibrate", log);
        // wait 1.9 runs 61 frames, and the loss panel only appears after three more.
        Assert.Contains("LevelFail", Run("click player playerfail", "wait 1.9"));
        Assert.False(Shows("losspanel"));
        Run("wait 0.1");
        Assert.True(Shows("losspanel"));
    }

    [Fact]
    public void Audio_plays_the_named_sound_and_warns_of_an_unknown_one()
    {
        Start();
        var sounds = Find("audio").GetComponent<AudioManager>().sounds;
        Assert.Contains("LevelCom", Run("click audio Play LevelCom"));
        Assert.True(sounds[0].source.isPlaying);
        // sounds[0] is LevelCom as BuildLevel made it.
        Assert.InRange(sounds[0].source.volume, 0.75f * 0.95f, 0.75f * 1.05f);
        Assert.InRange(sounds[0].source.pitch, 0.95f, 1.05f);
        Assert.Contains("Warning", Run("click audio Play nope"));
        Assert.False(sounds[1].source.isPlaying);
    }

    [Fact]
    public void Drag_moves_the_object_to_the_mouse_x_at_its_depth()
    {
        Start();
        Run("drag 100");
        // The drag command sets only x to 100, leaving y and z at 0.
        Assert.Equal(new Vector3(100, 0, 0), Find("draggable").transform.position);
    }

    [Theory]
    [InlineData("ShowHitWindow", "CloseHitWindow", "HitWindow")]
    [InlineData("ShowBadWindow", "CloseBadWindow", "BadWindow")]
    [InlineData("ShowMoneyLessWindow", "CloseMoneyLessWindow", "MoneyLessWindow")]
    [InlineData("ShowChangeSuccessWindow", "CloseChangeWindow", "ChangeSucessWindow")]
    public void Window_pauses_and_closes(string show, string close, string window)
    {
        Start();
        var ads = Ads;
        Run("click player " + show);
        Assert.True(Shows(window) && Player.pause);
        Assert.Equal(0, Time.timeScale);
        // Every window shown asks for one ad.
        Assert.Equal(ads + 1, Ads);
        Run("click player " + close);
        Assert.False(Shows(window) || Player.pause);
        Assert.Equal(1, Time.timeScale);
    }
}
