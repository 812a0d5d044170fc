using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a save folder, as `dotnet run --project host -- SAVEDIR` would, and feeds it
// typed lines.
static class Play
{
    public static string NewSave()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // A save holding the starter character, changed by edit.
    public static string Save(Action<CharacterInfo> edit)
    {
        string dir = NewSave();
        Application.persistentDataPath = dir;
        XmlTest.current = null;
        CharacterInfo c = new CharacterInfo { HP = 5, DP = 3, ATK = 4, SPD = 8, level = 1, GOLD = 200, POINT = 5 };
        c.Item.Add(new ITEMINFO { SN = 0, Type = 0 });
        c.Item.Add(new ITEMINFO { SN = 0, Type = 1 });
        edit(c);
        XmlTest.inst().characters.Add(c);
        XmlTest.inst().SetSaveData();
        return dir;
    }

    public static void SaveCredits(string dir, int credit)
    {
        Application.persistentDataPath = dir;
        XmlCoin.current = null;
        XmlCoin.inst().m_Data.Add(new CharacterCoin { CREDIT = credit });
        XmlCoin.inst().SetSaveData();
    }

    public static int SavedCredits()
    {
        XmlCoin.current = null;
        XmlCoin.inst().GetLoadData();
        return XmlCoin.inst().m_Data[0].CREDIT;
    }

    // A new process with no scene: the engine and the scripts' statics start empty.
    public static void Empty()
    {
        Engine.Reset();
        XmlTest.current = null;
        XmlCoin.current = null;
        Chick.MyCnt = Chicken.MyCnt = Rabi.MyCnt = HeadDragon.MyCnt = 0;
        BigHead1.MyCnt = BigHead2.MyCnt = BigHead3.MyCnt = 0;
        Advertisement.result = ShowResult.Finished;
    }

    public static void Start(string dir = null)
    {
        Empty();
        Host.Start(dir ?? NewSave());
    }

    // An object of its own, made and wired before it wakes.
    public static GameObject Make(string name, Vector3 pos, Action<GameObject> wire)
    {
        GameObject go = null;
        Engine.Build(() =>
        {
            go = new GameObject(name);
            go.transform.position = pos;
            wire(go);
        });
        return go;
    }

    public static void Touch(GameObject a, GameObject b)
    {
        Engine.Contact(a, b, true);
        Engine.Frame();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Command(line);
    }

    // The lobby's Start, or a scene loaded by name as Quest does, and its first table tick.
    public static void Stage(string dir, string name = "NoobStage")
    {
        Start(dir);
        if (name == "NoobStage") Do("click Start");
        else { Application.LoadLevel(name); Engine.Frame(); }
        Engine.Frame();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static State StateOf(string name) { return Find(name).GetComponent<State>(); }

    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    // What the save folder holds now.
    public static CharacterInfo Saved()
    {
        XmlTest.current = null;
        XmlTest.inst().GetLoadData();
        return XmlTest.inst().characters[0];
    }
}
