using System.IO;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void EmptySaveFolderStartsTheStarterCharacter()
    {
        string dir = Play.NewSave();
        Play.Start(dir);

        Assert.Equal("Lobby", Application.loadedLevelName);
        Assert.Equal("1", Play.Text("LevelText"));
        Assert.Equal("5", Play.Text("PointText"));
        Assert.Equal("Gold:200", Play.Text("GoldText"));
        Assert.Equal("0%", Play.Text("ExpText"));
        Assert.Equal("CREDIT 2", Play.Text("CreditText"));
        Assert.True(File.Exists(Path.Combine(dir, "test.xml")));
        Assert.True(File.Exists(Path.Combine(dir, "testCoin.xml")));
        Assert.Equal(2, Play.Saved().Item.Count);
    }
}
