/*
 * Drives the lobby end to end through the Play helpers. Each test starts from fresh engine and
 * script statics on a save folder, which is either new or prepared by Play.Save. It then issues
 * typed commands and reads UI text, the loaded level name, stubbed analytics, ad and engine
 * fields, and the save files reloaded from disk. Saved() and SavedCredits() clear the cached XML
 * singletons before loading, so they see what was written and not what is in memory.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void EmptySaveFolderStartsTheStarterCharacter()
    {
        // An empty folder makes the lobby build the starter character and credits itself.
        string dir = Play.NewSave();
        Play.Start(dir);

        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal("1", Play.Text("LevelText"));
        Assert.Equal("5", Play.Text("PointText"));
        Assert.Equal("Gold:200", Play.Text("GoldText"));
        Assert.Equal("0%", Play.Text("ExpText"));
        Assert.Equal("CREDIT 2", Play.Text("CreditText"));
        // Both files must be written on the first start; Saved() and SavedCredits() read them
        // back.
        Assert.True(File.Exists(Path.Combine(dir, "test.xml")));
        Assert.True(File.Exists(Path.Combine(dir, "testCoin.xml")));
        // The starter owns two items, the same SN 0 entries of Type 0 and Type 1 that Play.Save
        // adds.
        Assert.Equal(2, Play.Saved().Item.Count);
    }

    [Fact]
    public void CharacterShowsBasePlusEquipmentAfterItsLevelUps()
    {
        // At level 1, 250 EXP pays 100 to reach level 2 and leaves 150 of the 200 needed next,
        // shown as 75%. Points go from 5 to 10. Each shown stat is base plus equipment: 6+10,
        // 7+10, 5+20 and 3+15.
        Play.Start(Play.Save(c => { c.EXP = 250; c.ATK = 6; c.EQATK = 10; c.SPD = 7; c.EQSPD = 10; c.HP = 5; c.EQHP = 20; c.DP = 3; c.EQDP = 15; c.GOLD = 340; }));

        Assert.Equal("2", Play.Text("LevelText"));
        Assert.Equal("75%", Play.Text("ExpText"));
        Assert.Equal("10", Play.Text("PointText"));
        Assert.Equal("Gold:340", Play.Text("GoldText"));
        Assert.Equal(new[] { "16", "17", "25", "18" }, new[] { Play.Text("AtkText"), Play.Text("SpdText"), Play.Text("HpText"), Play.Text("DpText") });
        CharacterInfo saved = Play.Saved();
        // The level-up is written back to the save, not only displayed.
        Assert.Equal((2, 150, 10), (saved.level, saved.EXP, saved.POINT));
        // The analytics event carries the values after levelling, so Exp is 150 rather than 250.
        Assert.Equal("LobbyStart", Analytics.lastEventName);
        Assert.Equal(2, Analytics.lastEventData["Level"]);
        Assert.Equal(340, Analytics.lastEventData["Gold"]);
        Assert.Equal(150, Analytics.lastEventData["Exp"]);
    }

    [Fact]
    public void LevelUpLoopRunsOverSeveralLevels()
    {
        // 100 for level 1 and 200 for level 2 leave 50 of 300.
        Play.Start(Play.Save(c => c.EXP = 350));

        Assert.Equal("3", Play.Text("LevelText"));
        // 50 of 300 is 16.7%, shown as 16, so the percentage is cut rather than rounded.
        Assert.Equal("16%", Play.Text("ExpText"));
        // Each level gained adds 5 points: 5, then 10, then 15.
        Assert.Equal((3, 50, 15), (Play.Saved().level, Play.Saved().EXP, Play.Saved().POINT));
    }

    [Fact]
    public void StatButtonsSpendPointsUntilNoneAreLeft()
    {
        Play.Start();
        // Starter HP 5, SPD 8, DP 3 and ATK 4 each gain 1 and use 4 of the 5 points. AtkUp is
        // allowed because ATK 4 is below SPD 9.
        Play.Do("click HpUp", "click SpdUp", "click DpUp", "click AtkUp");

        CharacterInfo saved = Play.Saved();
        Assert.Equal((6, 9, 4, 5, 1), (saved.HP, saved.SPD, saved.DP, saved.ATK, saved.POINT));
        Assert.Equal("6", Play.Text("HpText"));
        // The button group stays visible while any point remains.
        Assert.True(Play.Find("UpButton").activeSelf);

        // The second click finds no point left, so HP stops at 7 and POINT does not go below 0.
        Play.Do("click HpUp", "click HpUp");
        // GameObject.Find skips inactive objects, so the hidden button is reached through the
        // Canvas transform.
        Assert.False(Play.Find("Canvas").transform.Find("UpButton").gameObject.activeSelf);
        Assert.Equal((7, 0), (Play.Saved().HP, Play.Saved().POINT));
    }

    [Fact]
    public void AtkUpNeedsAtkBelowSpd()
    {
        // With ATK equal to SPD, the click is refused and the point stays unspent.
        Play.Start(Play.Save(c => { c.ATK = 8; c.SPD = 8; }));
        Play.Do("click AtkUp");

        Assert.Equal((8, 5), (Play.Saved().ATK, Play.Saved().POINT));
        Assert.Equal("8", Play.Text("AtkText"));
    }

    [Fact]
    public void ResetReplacesTheSaveWithTheStarterCharacter()
    {
        // Every changed field and the extra item must be dropped by Reset.
        Play.Start(Play.Save(c => { c.level = 4; c.GOLD = 999; c.Body = 2; c.EQDP = 20; c.Item.Add(new ITEMINFO { SN = 2, Type = 0 }); }));
        Play.Do("click Reset");

        CharacterInfo saved = Play.Saved();
        Assert.Equal((1, 200, 5, 0, 0), (saved.level, saved.GOLD, saved.POINT, saved.Body, saved.EQDP));
        Assert.Equal(2, saved.Item.Count);
        Assert.Equal("Gold:200", Play.Text("GoldText"));
        // 3 is the starter DP with no equipment bonus left.
        Assert.Equal("3", Play.Text("DpText"));
    }

    [Fact]
    public void StartSpendsACreditAndLeavesTheLobby()
    {
        string dir = Play.NewSave();
        Play.Start(dir);
        // One of the two starter credits is spent before NoobStage loads.
        Play.Do("click Start");

        Assert.Equal(1, Play.SavedCredits());
        Assert.Equal("NoobStage", Application.loadedLevelName);
    }

    [Fact]
    public void ZeroCreditsHideStartAndOnStageDoesNothing()
    {
        string dir = Play.NewSave();
        // The credit file is written before start, so the lobby loads 0 instead of creating the
        // default.
        Play.SaveCredits(dir, 0);
        Play.Start(dir);

        Assert.Equal("CREDIT 0", Play.Text("CreditText"));
        Assert.Null(Play.Find("Start"));
        // Calling OnStage directly checks that the handler refuses by itself, not only that the
        // button is hidden. The frame lets any queued load run.
        Play.Find("AdmobLobby").GetComponent<AdmobLobbyScript>().OnStage();
        Engine.Frame();
        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal(0, Play.SavedCredits());
    }

    [Fact]
    public void OnlyAFinishedRewardedVideoPaysThreeCredits()
    {
        Play.Start();
        // The stub's result picks the ad outcome, and Play.Empty resets it to Finished. Skipped
        // pays nothing, while Finished adds 3 (2 to 5).
        Advertisement.result = ShowResult.Skipped;
        Play.Do("click UnityAds");
        Assert.Equal("CREDIT 2", Play.Text("CreditText"));

        Advertisement.result = ShowResult.Finished;
        Play.Do("click UnityAds");
        Assert.Equal("CREDIT 5", Play.Text("CreditText"));
        Assert.Equal(5, Play.SavedCredits());
    }

    [Fact]
    public void InterstitialPaysOneCreditAndLoadsTheNext()
    {
        Play.Start();
        // The interstitial adds one credit (2 to 3), and the AdMob object is still there
        // afterwards.
        Play.Do("click AdMob");

        Assert.Equal("CREDIT 3", Play.Text("CreditText"));
        Assert.Equal(3, Play.SavedCredits());
        Assert.NotNull(Play.Find("AdMob"));
    }

    [Fact]
    public void ShareButtonsOpenTheirAddresses()
    {
        // Level 7 appears form-encoded in the Facebook description: spaces become + and the colon
        // becomes %3A. Engine.openedURL keeps only the last URL, so each click is checked right
        // after.
        Play.Start(Play.Save(c => c.level = 7));

        Play.Do("click Facebook");
        Assert.StartsWith("http://www.facebook.com/dialog/feed?app_id=", Engine.openedURL);
        Assert.Contains("&description=MY+LEVEL+%3A+7&", Engine.openedURL);
        Assert.Contains("&link=https%3A%2F%2Fplay.google.com%2F", Engine.openedURL);
        Play.Do("click Twitter");
        Assert.StartsWith("http://twitter.com/intent/tweet?text=https%3A%2F%2F", Engine.openedURL);
        Assert.EndsWith("&lang=kor", Engine.openedURL);
        Play.Do("click FacebookPost");
        Assert.StartsWith("https://www.facebook.com/sharer/sharer.php?u=", Engine.openedURL);
        Play.Do("click TwitterPost");
        Assert.StartsWith("http://twitter.com/share?url=", Engine.openedURL);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Play.Start();
        Play.Do("click Quit");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void AdTestShowsItsInterstitialOnlyOnceLoaded()
    {
        Play.Start();
        // adTest is added by hand outside the scene. Its log lines are caught by redirecting
        // Console, and the finally block restores Console even if a send throws.
        GameObject go = new GameObject("adTest");
        go.AddComponent<adTest>();
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // One frame lets the interstitial load. The first ShowInterstitial opens it, and the
            // second finds it not ready.
            Engine.Frame();
            go.SendMessage("ShowInterstitial", null);
            go.SendMessage("ShowInterstitial", null);
        }
        finally { Console.SetOut(console); }

        string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal("HandleInterstitialLoaded event received.", lines[0]);
        Assert.Contains("HandleInterstitialOpened event received", lines);
        Assert.Equal("Interstitial is not ready yet.", lines[^1]);
    }
}
