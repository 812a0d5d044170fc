/*
 * Runs the body and weapon shops from lobby clicks, then "drag" and "wait" commands that move the
 * item carousel. Tests check its item text, the gold, and what buying or equipping writes to the
 * save and shows back in the lobby. Each test starts from Play.Start, so the save folder and the
 * scripts' statics are fresh.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void LobbyButtonsLoadTheShopsAndBackReturns()
    {
        Play.Start();
        Play.Do("click BodyShop");
        Assert.Equal("BodyShop", Application.loadedLevelName);
        Play.Do("click Back", "click WeaponShop");
        Assert.Equal("WeaponShop", Application.loadedLevelName);
        Play.Do("click Back");
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void CarouselOpensOnTheEquippedItemSnapsAndStopsAtTheEnds()
    {
        // With Body 2 equipped, the carousel opens on slot 2, Turtle.
        Play.Start(Play.Save(c => c.Body = 2));
        Play.Do("click BodyShop", "wait 0.1");
        Assert.Equal(("Turtle", "300G", "20"), (Play.Text("NameText"), Play.Text("ButtonText"), Play.Text("HPText")));

        // 3 units to the right of slot 2 snap to slot 3.
        Play.Do("drag -150");
        // While the carousel moves, the item text is hidden; 2 s later it has settled on Swindler.
        Assert.Null(Play.Find("NameText"));
        Play.Do("wait 2");
        Assert.Equal(("Swindler", "300G", "20"), (Play.Text("NameText"), Play.Text("ButtonText"), Play.Text("WPText")));

        // Overshooting drags are clamped: the strip stops at x 20 past the last slot. Dragging the
        // other way stops at Nude, which is owned, so the button reads Play.
        Play.Do("drag -1000", "wait 0.1");
        Assert.Equal(20f, Play.Find("Items").transform.position.x);
        Play.Do("drag 2000", "wait 0.1");
        Assert.Equal(("Nude", "Play"), (Play.Text("NameText"), Play.Text("ButtonText")));
    }

    [Fact]
    public void BuyingNeedsEnoughGold()
    {
        string dir = Play.Save(c => c.GOLD = 350);
        Play.Start(dir);
        // At the last slot, Penguin, the select click leaves gold at 350.
        Play.Do("click BodyShop", "drag -1000", "wait 0.1", "click SelectButton");
        Assert.Equal(("Penguin", "Gold:350"), (Play.Text("NameText"), Play.Text("GoldText")));

        // Skull costs 300, so 350 leaves 50. It is added as SN 1, Type 0 but not equipped, so Body
        // stays 0.
        Play.Do("drag 750", "wait 2", "click SelectButton", "wait 0.1");
        Assert.Equal(("Skull", "Play", "Gold:50"), (Play.Text("NameText"), Play.Text("ButtonText"), Play.Text("GoldText")));
        CharacterInfo saved = Play.Saved();
        Assert.Equal(50, saved.GOLD);
        Assert.Contains(saved.Item, i => i.SN == 1 && i.Type == 0);
        Assert.Equal(0, saved.Body);
    }

    [Fact]
    public void EquippingABodyShowsTheNewTotalsInTheLobby()
    {
        // The save already owns Skull. Selecting it equips it and returns to the lobby with ATK
        // 4+10, SPD 8+10 and HP 5+0.
        Play.Start(Play.Save(c => c.Item.Add(new ITEMINFO { SN = 1, Type = 0 })));
        Play.Do("click BodyShop", "drag -250", "wait 2", "click SelectButton");

        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal(("14", "18", "5"), (Play.Text("AtkText"), Play.Text("SpdText"), Play.Text("HpText")));
        Assert.Equal((1, 10, 10), (Play.Saved().Body, Play.Saved().EQATK, Play.Saved().EQSPD));
    }

    [Fact]
    public void EquippingAWeaponRecomputesTheBonusesFromTheBody()
    {
        // The stale EQHP of 99 must vanish once the weapon is equipped. The bonuses come back as
        // EQDP 20 and zero HP and ATK, so the lobby shows DP 3+20 = 23.
        Play.Start(Play.Save(c => { c.Body = 3; c.EQHP = 99; c.Item.Add(new ITEMINFO { SN = 2, Type = 1 }); }));
        Play.Do("click WeaponShop", "drag -1000", "wait 0.1");
        Assert.Equal(("ShortSword", "Play"), (Play.Text("NameText"), Play.Text("ButtonText")));
        Play.Do("click SelectButton");

        CharacterInfo saved = Play.Saved();
        Assert.Equal((2, 3), (saved.Weapon, saved.Body));
        Assert.Equal((0, 20, 0), (saved.EQHP, saved.EQDP, saved.EQATK));
        Assert.Equal("23", Play.Text("DpText"));
    }
}
