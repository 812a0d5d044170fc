// The scenes as Unity's inspector would wire them: objects, scripts and public fields, with
// blank placeholders for art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.AddLayer("Player", 8);
        Engine.AddScene(0, "Lobby", Lobby);
        Engine.AddScene(2, "BodyShop", () => Shop(true));
        Engine.AddScene(3, "WeaponShop", () => Shop(false));
        Engine.Build(Assets);
        Engine.AddScene(1, "NoobStage", () => Stage<NoobStage>("NoobTable", "NoobRebitStage", s => s.enemy = new[] { m_Chick, m_Chicken }));
        Engine.AddScene(4, "NoobRebitStage", () => Stage<NoobRebitStage>("NoobRebitTable", "ChickStage", s => s.enemy = new[] { m_Rabi }));
        Engine.AddScene(5, "ChickStage", () => Stage<ChickStage>("ChickTable", "RebitStage", s => s.enemy = new[] { m_Chick, m_Chicken, m_Rabi }));
        Engine.AddScene(6, "RebitStage", () => Stage<RebitStage>("RebitTable", "HeadManStage", s => s.enemy = new[] { m_Chick, m_Chicken, m_Rabi }));
        Engine.AddScene(7, "HeadManStage", () => Stage<HeadManStage>("BigHeadTable", "Lobby", s => s.enemy = new[] { m_BigHead[0], m_BigHead[1], m_BigHead[2] }));
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Text Label(GameObject parent, string name)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static GameObject Button(GameObject parent, string name, Action onClick)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Button>().onClick = onClick;
        return go;
    }

    static void Lobby()
    {
        GameObject canvas = Obj("Canvas");
        LoadMgr mgr = Obj("LoadMgr").AddComponent<LoadMgr>();
        mgr.LevelText = Label(canvas, "LevelText");
        mgr.PointText = Label(canvas, "PointText");
        mgr.GoldText = Label(canvas, "GoldText");
        mgr.ExpText = Label(canvas, "ExpText");
        mgr.ExpSlider = Obj("ExpSlider", canvas).AddComponent<Slider>();
        mgr.HpText = Label(canvas, "HpText");
        mgr.DpText = Label(canvas, "DpText");
        mgr.AtkText = Label(canvas, "AtkText");
        mgr.SpdText = Label(canvas, "SpdText");
        mgr.UpButton = Obj("UpButton", canvas);
        Button(mgr.UpButton, "HpUp", mgr.OnHpUp);
        Button(mgr.UpButton, "SpdUp", mgr.OnSpdUp);
        Button(mgr.UpButton, "DpUp", mgr.OnDpUp);
        Button(mgr.UpButton, "AtkUp", mgr.OnAtkUp);
        Button(canvas, "Reset", mgr.OnReset);

        AdmobLobbyScript ads = Obj("AdmobLobby").AddComponent<AdmobLobbyScript>();
        ads.CreditText = Label(canvas, "CreditText");
        ads.StartButton = Button(canvas, "Start", ads.OnStage);
        ads._BtnUnityAds = Button(canvas, "UnityAds", ads.OnBtnUnityAds);
        ads._BtnUnityAdmob = Button(canvas, "AdMob", ads.OnBtnUnityAdMob);
        Button(canvas, "BodyShop", ads.OnArmorStage);
        Button(canvas, "WeaponShop", ads.OnWeaponStage);

        ShareButton share = Obj("Share").AddComponent<ShareButton>();
        Button(canvas, "Facebook", share.OnBtnFaceBook);
        Button(canvas, "Twitter", share.OnBtnTwitter);
        Button(canvas, "FacebookPost", share.OnFacefook);
        Button(canvas, "TwitterPost", share.OnTwitter);

        ExitMenu exit = Obj("ExitMenu").AddComponent<ExitMenu>();
        Button(canvas, "Quit", exit.Quit);
    }

    // The carousel of a shop; the item models are art and left out.
    static void Shop(bool body)
    {
        GameObject canvas = Obj("Canvas");
        SelectItem items = Obj("Items").AddComponent<SelectItem>();
        items.SelectButton = Button(canvas, "SelectButton", body ? (Action)items.ItemBodyCheck : items.ItemWeaponCheck);
        items.ButtonText = Label(items.SelectButton, "ButtonText");
        items.NameText = Label(canvas, "NameText");
        items.GoldText = Label(canvas, "GoldText");
        items.HPText = Label(canvas, "HPText");
        items.WPText = Label(canvas, "WPText");
        items.ATKText = Label(canvas, "ATKText");
        items.MPText = Label(canvas, "MPText");
        ExitMenu exit = Obj("ExitMenu").AddComponent<ExitMenu>();
        Button(canvas, "Back", exit.BACK);
    }
}
