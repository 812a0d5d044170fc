/*
 * Plays the stage scenes through Play.Stage, which starts the lobby on a save and either clicks
 * Start for NoobStage or loads a named stage, then runs a frame. Tests cover the player's State
 * built from the save and equipment, and movement by keys and buttons. They also cover jumps,
 * mana-gated skills, damage both ways through touch contacts, pooled monster waves, coins, death,
 * exits between stages, pause and the banner. Several tests set GameManager.current.KillCnt or
 * State fields directly to reach a later wave or a chosen stamina.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
    /// <summary>
    /// The player walks sideways, so x alone measures its movement.
    /// </summary>
    static float X() { return Play.Find("Player").transform.position.x; }

    [Fact]
    public void PlayerIsSetUpFromTheSaveAndItsEquipment()
    {
        Play.Stage(Play.Save(c => { c.ATK = 6; c.Body = 1; c.Weapon = 2; c.EQATK = 10; c.EQSPD = 10; c.EQHP = 20; }));

        State player = Play.StateOf("Player");
        // Max HP 25 is base HP 5 plus EQHP 20, and the HUD shows current/max for HP, stamina and
        // mana.
        Assert.Equal((8, 3f, 25, 18f), (player.m_iDamage, player.m_fMaxSp, player.m_iMaxHp, player.m_fMaxMp));
        // Body 1 puts the Skull material on the head, and Weapon 2 instantiates a ShortSword clone
        // in each hand.
        Transform head = Play.Find("Player/Head").transform.GetChild(0);
        Assert.Equal("Skull", head.GetComponent<MeshRenderer>().material.name);
        Assert.Equal("ShortSwordR(Clone)", Play.Find("RWeapon").transform.GetChild(0).name);
        Assert.Equal("ShortSwordL(Clone)", Play.Find("LWeapon").transform.GetChild(0).name);
        Assert.Equal(("25/25", "3/3", "18/18"), (Play.Text("HpText"), Play.Text("SpText"), Play.Text("MpText")));
    }

    [Fact]
    public void KeysAndButtonsTurnWalkAndRun()
    {
        Play.Stage(Play.NewSave());
        Assert.Equal(0f, X());

        // Key A turns the player to face -x, and it covers 10.2 units in the first second.
        Play.Do("key A", "wait 1");
        Assert.Equal(-10.2f, X(), 2);
        Assert.Equal(-1f, Play.Find("Player").transform.forward.x, 3);
        // After 2 s on the Left button, a measured second covers 17 units; RunUp brings this back
        // to 10 per second.
        Play.Do("click Left", "wait 2");
        float x = X();
        Play.Do("wait 1");
        Assert.Equal(-17f, X() - x, 2);
        Play.Do("click RunUp");
        x = X();
        Play.Do("wait 1");
        Assert.Equal(-10f, X() - x, 2);
        // Key D reverses the direction at the same 10 units per second.
        Play.Do("key D");
        x = X();
        Play.Do("wait 1");
        Assert.Equal(10f, X() - x, 2);
    }

    [Fact]
    public void JumpNeedsAFloorContactAndSkillNeedsMana()
    {
        Play.Stage(Play.NewSave());
        Rigidbody body = Play.Find("Player").GetComponent<Rigidbody>();
        // Without a Floor contact, Space applies no force. After one contact, Space plus the Jump
        // button still give a single 1700, one jump per contact.
        Play.Do("key Space");
        Assert.Equal(0f, body.force.y);
        Play.Do("touch Player Floor", "key Space", "click Jump");
        Assert.Equal(1700f, body.force.y);

        State player = Play.StateOf("Player");
        // The skill spawns SkillObj and leaves 4 mana. A second click while it is active costs
        // nothing, and SkillObj is gone after 1 s.
        Play.Do("click Skill");
        Assert.True(Play.Find("SkillObj").activeSelf);
        Assert.Equal(4f, player.m_fMp, 0);
        Play.Do("click Skill");
        Assert.Equal(4f, player.m_fMp, 0);
        Play.Do("wait 1");
        Assert.Null(Play.Find("SkillObj"));
        // With 3 mana, the skill is refused.
        player.m_fMp = 3;
        Play.Do("click Skill");
        Assert.Null(Play.Find("SkillObj"));
    }

    [Fact]
    public void WavesReusePooledMonstersAndClearReturnsWithTheEarnings()
    {
        string dir = Play.NewSave();
        Play.Stage(dir);
        GameObject chick = Play.Find("Chick(Clone)");
        State state = chick.GetComponent<State>();
        // First-wave Chicks have damage 1, HP 1 and scale 0.9, so one hit kills.
        Assert.Equal((1, 1, 0.9f), (state.m_iDamage, state.m_iHp, chick.transform.localScale.x));

        Play.Do("touch PlayerAttack ChickHit");
        Assert.False(chick.activeSelf);
        Assert.Equal((1, 0), (GameManager.current.KillCnt, GameManager.current.MonsterCnt));
        Play.Do("wait 1");
        // The killed Chick is the same object one second later, reused from the pool.
        Assert.Same(chick, Play.Find("Chick(Clone)"));

        // Setting KillCnt to 100 reaches the clear condition at the next kill. The two kills give
        // EXP 2, shown in the lobby as 2%.
        GameManager.current.KillCnt = 100;
        Play.Do("wait 1", "touch PlayerAttack ChickHit", "wait 1");
        Assert.NotNull(Play.Find("ClearText"));
        Assert.Null(Play.Find("Chick(Clone)"));
        Play.Do("wait 3.5");
        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal("2%", Play.Text("ExpText"));
        Assert.Equal(2, Play.Saved().EXP);
    }

    [Fact]
    public void NoobTableSpawnsByKillCountBandsUpToEachCap()
    {
        Play.Start();
        Play.Do("click Start");
        // At 40 kills the table fills up to 3 Chicks and 1 Chicken with HP 2.
        GameManager.current.KillCnt = 40;
        Play.Do("wait 5");
        Assert.Equal((3, 1, 4), (Chick.MyCnt, Chicken.MyCnt, GameManager.current.MonsterCnt));
        Assert.Equal(2, Play.StateOf("Chicken(Clone)").m_iMaxHp);

        // At 70 kills a second Chicken appears with HP 3 and scale 1.
        GameManager.current.KillCnt = 70;
        Play.Do("wait 3");
        Assert.Equal((3, 2), (Chick.MyCnt, Chicken.MyCnt));
        State[] chickens = Engine.Objects().Where(g => g.name == "Chicken(Clone)").Select(g => g.GetComponent<State>()).ToArray();
        Assert.Equal(new[] { 2, 3 }, chickens.Select(s => s.m_iMaxHp).OrderBy(h => h));
        Assert.Equal(1f, chickens.Single(s => s.m_iMaxHp == 3).transform.localScale.x);
    }

    [Fact]
    public void ContactsDealDamageBothWays()
    {
        // HeadManStage starts with a BigHead1 of damage 5 and HP 10.
        Play.Stage(Play.Save(c => c.HP = 20), "HeadManStage");
        State monster = Play.StateOf("BigHead1(Clone)");
        State player = Play.StateOf("Player");
        Assert.Equal((5, 10), (monster.m_iDamage, monster.m_iHp));

        // Stamina 3 against HP 10: the attack deals 3 and spends all stamina; with none left a
        // second attack deals nothing.
        Play.Do("touch PlayerAttack BigHead1Hit", "touch PlayerAttack BigHead1Hit");
        Assert.Equal(7, monster.m_iHp);
        Assert.Equal(0f, player.m_fSp, 1);
        // The monster's HP bar slider follows its HP.
        Assert.Equal(7f, Play.Find("BigHead1HpBar").GetComponent<UnityEngine.UI.Slider>().value);
        // The skill's collision box deals 2, taking 7 to 5.
        Play.Do("click Skill", "touch SkillCollBox BigHead1Hit");
        Assert.Equal(5, monster.m_iHp);

        // A hit takes 5 of the player's 20 HP, turns the head material Red and removes
        // PlayerAttack.
        Play.Do("touch BigHead1Attack Player");
        Assert.Equal(15, player.m_iHp);
        Assert.Equal("Red", Play.Find("Player/Head").transform.GetChild(0).GetComponent<MeshRenderer>().material.name);
        Assert.Null(Play.Find("PlayerAttack"));

        Play.Do("wait 1");
        // After the hit ends, stamina 5 covers the monster's remaining 5 HP and kills it.
        player.m_fSp = 5;
        Play.Do("touch PlayerAttack BigHead1Hit");
        Assert.False(monster.gameObject.activeSelf);
        Assert.Equal((1, 0), (GameManager.current.KillCnt, GameManager.current.MonsterCnt));
    }

    [Fact]
    public void PlayerIsUntouchableForOneSecondAfterAHit()
    {
        Play.Stage(Play.Save(c => c.HP = 20), "HeadManStage");
        State player = Play.StateOf("Player");
        // A second hit 0.9 s later is ignored. Another 0.1 s after that, one lands again: 15 to
        // 10.
        Play.Do("touch BigHead1Attack Player", "wait 0.9", "touch BigHead1Attack Player");
        Assert.Equal(15, player.m_iHp);
        Assert.Null(Play.Find("PlayerAttack"));
        Play.Do("wait 0.1", "touch BigHead1Attack Player");
        Assert.Equal(10, player.m_iHp);
    }

    [Fact]
    public void AnAttackDealsWhatStaminaCovers()
    {
        Play.Stage(Play.NewSave());
        State player = Play.StateOf("Player");
        // OnAttack returns the smaller of stamina and the amount and subtracts it: 30 against 100
        // gives 30 with 0 left, and 150 against 100 gives 100 with 50 left.
        player.m_fSp = 30;
        Assert.Equal(30f, player.OnAttack(100));
        Assert.Equal(0f, player.m_fSp);
        player.m_fSp = 150;
        Assert.Equal(100f, player.OnAttack(100));
        Assert.Equal(50f, player.m_fSp);
    }

    [Fact]
    public void OneMonsterDeathInThreeDropsACoin()
    {
        Play.Stage(Play.NewSave());
        // Seed 7 and 300 deaths of the same re-enabled Chick. About a third should drop a coin
        // (100), and the 70 to 130 range allows for chance.
        Random.InitState(7);
        GameObject chick = Play.Find("Chick(Clone)");
        for (int i = 0; i < 300; i++)
        {
            chick.SetActive(true);
            chick.GetComponent<State>().OnDamage(1, null);
        }
        int coins = Engine.Objects().Count(g => g.name == "Coin(Clone)");
        Assert.InRange(coins, 70, 130);
    }

    [Fact]
    public void CollectedCoinGoldReachesTheSave()
    {
        string dir = Play.Save(c => c.HP = 1);
        Play.Stage(dir);
        // Chicks are killed until a coin drops, at most 40 tries.
        for (int i = 0; i < 40 && Play.Find("Coin(Clone)") == null; i++) Play.Do("touch PlayerAttack ChickHit", "wait 1");
        // The coin is touched twice but pays once, so gold ends at 200 + 1 after death returns the
        // player to the lobby.
        Play.Do("touch Player Coin(Clone)", "touch Player Coin(Clone)", "wait 0.5");
        Assert.Null(Play.Find("Coin(Clone)"));

        Play.Do("wait 1", "touch ChickAttack Player", "wait 7");
        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal(201, Play.Saved().GOLD);
    }

    [Fact]
    public void DeathSlowsTimeStopsSpawningAndReturnsToTheLobby()
    {
        string dir = Play.Save(c => c.HP = 1);
        Play.Stage(dir);
        GameManager.current.KillCnt = 10;
        // With HP 1, one ChickAttack kills the player and slows time to 0.3.
        Play.Do("wait 1", "touch PlayerAttack ChickHit", "touch ChickAttack Player");
        Assert.Equal(0.3f, Time.timeScale);
        // After death, no more Chicks spawn beyond the one present. The lobby then loads with time
        // scale back at 1 and EXP 1 from the single kill.
        Play.Do("wait 6");
        Assert.Equal(1, Chick.MyCnt);
        Play.Do("wait 1");
        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Play.Saved().EXP);
    }

    [Fact]
    public void ExitPromptStopsThePlayerAndYesLoadsTheNextStage()
    {
        Play.Stage(Play.NewSave());
        // Touching Exit shows the Mal and Yes prompt and stops the player even with D held.
        // Leaving the exit hides the prompt.
        Play.Do("key D", "touch Player Exit");
        Assert.NotNull(Play.Find("Mal"));
        Assert.NotNull(Play.Find("Yes"));
        float x = X();
        Play.Do("wait 0.5");
        Assert.Equal(x, X());
        Play.Do("leave Player Exit");
        Assert.Null(Play.Find("Yes"));
        Play.Do("touch Player Exit", "click Yes");
        Assert.Equal("NoobRebitStage", Application.loadedLevelName);
    }

    [Fact]
    public void ExitsLeadThroughTheFiveStagesEachWithItsFirstWave()
    {
        Play.Stage(Play.NewSave());
        // These are the first-wave monsters of the five stages in order. Rabi spawns at y 0 and
        // the others at y 8, and the banner names the loaded level. The fifth exit returns to the
        // lobby.
        foreach (string monster in new[] { "Chick", "Rabi", "Chick", "Chick", "BigHead1" })
        {
            Play.Do("wait 0.1");
            GameObject go = Play.Find(monster + "(Clone)");
            Assert.Equal(monster == "Rabi" ? 0f : 8f, go.transform.position.y);
            Assert.Equal(Application.loadedLevelName, Play.Text("BannerText"));
            Play.Do("touch Player Exit", "click Yes");
        }
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesTheStageAndBackReturnsAtNormalSpeed()
    {
        Play.Stage(Play.NewSave());
        // While paused, key A moves nothing. Unpausing lets 1 s move the player past -9, and Back
        // from pause returns to the lobby at normal speed.
        Play.Do("click Pause", "key A", "wait 1");
        Assert.Equal(0f, X());
        Play.Do("click Pause", "wait 1");
        Assert.True(X() < -9);
        Play.Do("click Pause", "click Back");
        Assert.Equal(("Lobby", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void StageBannerFadesOutAndHidesItself()
    {
        Play.Stage(Play.NewSave());
        Assert.Equal("NoobStage", Play.Text("BannerText"));
        // The banner image fades to alpha 0.5 after 1 s. By 2.1 s the banner is hidden and its
        // alpha reset to 1.
        Play.Do("wait 1");
        Assert.Equal(0.5f, Play.Find("BannerImage").GetComponent<UnityEngine.UI.Image>().color.a, 1);
        Play.Do("wait 1.1");
        Assert.Null(Play.Find("Banner"));
        Transform banner = Play.Find("Canvas").transform.Find("Banner");
        Assert.Equal(1f, banner.Find("BannerImage").GetComponent<UnityEngine.UI.Image>().color.a);

        // Enabled again, the banner shows and fades once more.
        banner.gameObject.SetActive(true);
        Play.Do("wait 1");
        // Enabled again, the banner's text is active and the image fades to 0.5 in 1 s, the same
        // as the first time.
        Assert.True(Play.Find("Banner/BannerText").activeSelf);
        Assert.Equal(0.5f, Play.Find("BannerImage").GetComponent<UnityEngine.UI.Image>().color.a, 1);
    }
}
