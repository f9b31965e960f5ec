/*
 * Drives the game through a test host, with Start, Run and the helper members inherited from
 * GameTest. Each test opens a level or the menu and feeds Run text commands for hits, swipes,
 * clicks and waits. It then checks the player, the shown panels, the log that Run returns, the Ads
 * count, the time scale and the saved "level" pref.
 */
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// The flag picks the follow speed expected just after the hit: 0 if the hit alone stops the
    /// player, 8 if it doesn't.
    /// </summary>
    [Theory]
    [InlineData("decrease", 250, 250, true)]
    [InlineData("div", 300, 250, true)]
    [InlineData("taxes", 100, 250, false)]
    [InlineData("fls", 0, 2, false)]
    public void Cash_at_0_or_below_fails_the_level_after_3_s(string operation, int number, int cash, bool stops)
    {
        Start();
        var ads = Ads;
        Player.levelCash = cash;
        Run($"hit opera {operation} {number}");
        Assert.Equal(stops ? 0 : 8, Player.spline.followSpeed);
        // Waiting 2.9 s and then 0.1 s pins the loss panel to exactly 3 s after the hit.
        Run("wait 2.9");
        Assert.False(Shows("losspanel"));
        var log = Run("wait 0.1");
        Assert.True(Shows("losspanel"));
        Assert.Contains("LevelFail", log);
        Assert.Contains("vibrate", log);
        // Failing a level counts one ad.
        Assert.Equal(ads + 1, Ads);
    }

    [Fact]
    public void A_used_gate_and_its_pair_are_inert()
    {
        Start();
        Run("hit opera incremente 10 multi 3");
        // Each "opera" gate is triggered again after the first hit, yet cash stays at 10, so
        // neither gate adds a second time.
        foreach (var gate in GameObject.all.FindAll(o => o.name == "opera"))
            Player.OnTriggerEnter(gate.GetComponent<Collider>());
        Assert.Equal(10, Player.levelCash);
    }

    [Fact]
    public void Steering_is_clamped_at_8_and_stops_while_paused_or_complete()
    {
        Start();
        // Two swipes of -1000 stop at the -8 clamp; later 100 swipes under the hit window or after
        // Finish must not move it.
        Run("swipe -1000", "swipe -1000");
        Assert.Equal(-8, Player.spline.motion.offset.x);
        Run("click player ShowHitWindow", "swipe 100");
        Assert.Equal(-8, Player.spline.motion.offset.x);
        Run("click player CloseHitWindow", "hit Finish", "swipe 100");
        Assert.Equal(-8, Player.spline.motion.offset.x);
    }

    [Fact]
    public void Shop_item_without_enough_cash_opens_the_money_less_window()
    {
        Start();
        var ads = Ads;
        Run("hit shop 4");
        Assert.True(Shows("MoneyLessWindow"));
        // The window freezes time, and closing it plus 1 s of waiting restores it while the shop
        // remains.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Player.levelCash);
        Assert.Equal(ads + 1, Ads);
        Assert.Equal(Color.red, Find("priceTag1").GetComponent<MeshRenderer>().material.color);
        Assert.False(Find("shop").GetComponent<BoxCollider>().enabled);
        Run("click player CloseMoneyLessWindow", "wait 1");
        Assert.True(Exists("shop"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Menu_opens_a_saved_level_and_from_5_a_random_scene()
    {
        PlayerPrefs.SetInt("level", 4);
        Run("click menu PlayGame");
        Assert.Equal(4, Scene);
        var scenes = new HashSet<int>();
        PlayerPrefs.SetInt("level", 5);
        // Forty opens from saved level 5 must reach every scene 1 to 4 while the counter stays at
        // 5.
        for (var i = 0; i < 40; i++)
        {
            Host.Open();
            Run("click menu PlayGame");
            scenes.Add(Scene);
        }
        Assert.Equal(new HashSet<int> { 1, 2, 3, 4 }, scenes);
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void Next_level_from_the_last_scene_opens_a_random_scene_and_the_counter_rises()
    {
        Start(4);
        Run("click ui nextlevel");
        Assert.InRange(Scene, 1, 4);
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void Ads_without_a_cached_interstitial_cache_one()
    {
        Start();
        // With the interstitial already shown, Ads must log no "shown" and leave one cached.
        Chartboost.showInterstitial(CBLocation.Default);
        var log = Run("click ui Ads");
        Assert.DoesNotContain("shown", log);
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
    }

    [Fact]
    public void A_full_dress_hides_the_tops_and_bottoms()
    {
        Start();
        Run("hit top1", "hit bottom1", "hit dress1");
        Assert.False(Shows("Dresses23") || Shows("Dresses0"));
        Assert.True(Shows("Dresses33"));
    }

    [Fact]
    public void Waits_hold_while_time_is_frozen()
    {
        Start();
        // The 5 s wait under the frozen hit window never reaches the 3 s loss delay, but 3 s after
        // closing does.
        Run("hit opera fls 0", "click player ShowHitWindow", "wait 5");
        Assert.False(Shows("losspanel"));
        Run("click player CloseHitWindow", "wait 3");
        Assert.True(Shows("losspanel"));
    }
}
