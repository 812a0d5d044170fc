// The stage scenes and the assets they use: monster and coin prefabs, and the bodies and
// weapons that ItemManager loads from Resources. Art is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] BodySlots = { "Head", "Armor", "RHand", "LHand", "RFoot", "LFoot" };
    static Material m_Ori, m_Red, m_Yellow;
    static GameObject m_Coin, m_Chick, m_Chicken, m_Rabi;
    static GameObject[] m_BigHead;

    static T Add<T>(GameObject go, string tag) where T : Component, new()
    {
        go.tag = tag;
        return go.AddComponent<T>();
    }

    static CollScript Box(GameObject parent, string name, CollScript.Type type, string tag)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<BoxCollider>();
        CollScript coll = Add<CollScript>(go, tag);
        coll.m_Type = type;
        return coll;
    }

    static Material Blank(string name) { return new Material { name = name }; }

    static void Assets()
    {
        m_Ori = Blank("Ori");
        m_Red = Blank("Red");
        m_Yellow = Blank("Yellow");

        m_Coin = Engine.MakeAsset(new GameObject("Coin"));
        m_Coin.AddComponent<CoinTrigger>();
        m_Coin.AddComponent<AudioSource>();
        m_Coin.AddComponent<Rigidbody>();
        m_Coin.AddComponent<BoxCollider>();
        m_Coin.AddComponent<ItemRotate>();

        m_Chick = Monster("Chick").gameObject;
        m_Chick.AddComponent<Chick>();
        m_Chicken = Monster("Chicken").gameObject;
        m_Chicken.AddComponent<Chicken>();
        // Rabi moves its parent, which holds the monster's State.
        State rabi = Monster("Rabi");
        rabi.gameObject.AddComponent<Animator>();
        Obj("RabiBody", rabi.gameObject).AddComponent<Rabi>().ParTrans = rabi.transform;
        m_Rabi = rabi.gameObject;
        m_BigHead = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            m_BigHead[i] = Monster("BigHead" + (i + 1)).gameObject;
            m_BigHead[i].AddComponent<Animator>();
        }
        m_BigHead[0].AddComponent<BigHead1>();
        m_BigHead[1].AddComponent<BigHead2>();
        m_BigHead[2].AddComponent<BigHead3>();

        foreach (string body in Enum.GetNames(typeof(ItemManager.BodySN)))
        {
            GameObject go = Engine.MakeAsset(new GameObject(body));
            foreach (string slot in BodySlots) Obj(slot, go).AddComponent<MeshRenderer>().material = Blank(body);
            Engine.AddResource("Prefab/Body/" + body, go);
        }
        foreach (string weapon in Enum.GetNames(typeof(ItemManager.WeaponSN)))
        {
            foreach (string hand in new[] { "L", "R" })
            {
                GameObject go = Engine.MakeAsset(new GameObject(weapon + hand));
                go.AddComponent<MeshRenderer>().material = Blank(weapon);
                Engine.AddResource("Prefab/Weapon/" + weapon + hand, go);
                if (hand == "L") continue;
                WeaponSkill skill = go.AddComponent<WeaponSkill>();
                skill.SkillObj = Obj("SkillObj", go);
                skill.SkillObj.SetActive(false);
                skill.SkillCollBox = Box(go, "SkillCollBox", CollScript.Type.SKILL, "Player").gameObject;
                skill.SkillCollBox.SetActive(false);
            }
        }
    }

    // A monster prefab: State, Rigidbody, hit and attack boxes and an HP bar; its script is
    // added by the caller.
    static State Monster(string name)
    {
        GameObject go = Engine.MakeAsset(new GameObject(name));
        State state = Add<State>(go, "Monster");
        state.DropItem = m_Coin;
        go.AddComponent<Rigidbody>();
        Box(go, name + "Hit", CollScript.Type.HIT, "Monster");
        Box(go, name + "Attack", CollScript.Type.ATTACK, "Monster");
        GameObject bar = Obj(name + "HpBar", go, 0, 2, 0);
        MonsterHpBar hpBar = bar.AddComponent<MonsterHpBar>();
        hpBar.Monster = state;
        hpBar.m_HpBar = bar.AddComponent<Slider>();
        return state;
    }

    static void Stage<T>(string table, string next, Action<T> enemies) where T : GameManager, new()
    {
        GameObject player = Obj("Player");
        player.layer = LayerMask.NameToLayer("Player");
        Add<State>(player, "Player");
        HitMaterial hit = player.AddComponent<HitMaterial>();
        hit.matOri = m_Ori;
        hit.matRed = m_Red;
        hit.matYello = m_Yellow;
        ItemManager items = player.AddComponent<ItemManager>();
        Player control = player.AddComponent<Player>();
        control.Sound = new[] { new AudioClip { name = "Jump" }, new AudioClip { name = "Skill" } };
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<CollScript>().m_Type = CollScript.Type.HIT;
        items.EquipArr = Array.ConvertAll(BodySlots, slot => Obj(slot, player));
        items.WeaponL = Obj("LWeapon", player, -1, 1, 0);
        items.WeaponR = Obj("RWeapon", player, 1, 1, 0);
        hit.AttackColl = Box(player, "PlayerAttack", CollScript.Type.ATTACK, "Player").gameObject;

        T stage = Obj("Stage").AddComponent<T>();
        stage.TableName = table;
        stage.SpawnPos = new[] { Obj("SpawnLeft", null, -10, 8, 0).transform, Obj("SpawnRight", null, 10, 8, 0).transform };
        enemies(stage);
        Obj("ObjectPool").AddComponent<ObjectPool>();
        Obj("Floor", null, 0, -1, 0).tag = "Floor";
        Obj("LeftWall", null, -20, 0, 0).tag = "Wall";
        Obj("RightWall", null, 20, 0, 0).tag = "Wall";
        Obj("Way", null, 0, 1, 0).tag = "Way";
        Obj("Err", null, 0, 0, -2).tag = "Err";

        GameObject canvas = Obj("Canvas");
        PlayerHpBar bars = Obj("PlayerHpBar", canvas).AddComponent<PlayerHpBar>();
        bars.m_HpBar = Obj("HpBar", canvas).AddComponent<Slider>();
        bars.m_SpBar = Obj("SpBar", canvas).AddComponent<Slider>();
        bars.m_MpBar = Obj("MpBar", canvas).AddComponent<Slider>();
        bars.m_Hptext = Label(canvas, "HpText");
        bars.m_Sptext = Label(canvas, "SpText");
        bars.m_Mptext = Label(canvas, "MpText");
        UIManager ui = Obj("UIManager").AddComponent<UIManager>();
        Button(canvas, "Left", ui.OnLeftMove);
        Button(canvas, "Right", ui.OnRightMove);
        Button(canvas, "Jump", ui.OnJump);
        Button(canvas, "Skill", ui.OnSkillStart);
        Button(canvas, "RunUp", ui.OnRunUp);
        ExitMenu exit = Obj("ExitMenu").AddComponent<ExitMenu>();
        Button(canvas, "Pause", exit.Pause);
        Button(canvas, "Back", exit.BACK);
        stage.ClearText = Label(canvas, "ClearText").gameObject;
        stage.ClearText.GetComponent<Text>().text = "CLEAR";
        stage.ClearText.SetActive(false);

        Quest quest = Obj("Exit", null, 18, 0, 0).AddComponent<Quest>();
        quest.StageName = next;
        quest.Mal = Label(canvas, "Mal").gameObject;
        quest.Mal.GetComponent<Text>().text = "Go to " + next + "?";
        quest.Mal.SetActive(false);
        quest.Button = Button(canvas, "Yes", quest.OnYes);
        quest.Button.SetActive(false);

        FadeEffect banner = Obj("Banner", canvas).AddComponent<FadeEffect>();
        banner.Image = Obj("BannerImage", banner.gameObject).AddComponent<Image>();
        banner.MyText = Label(banner.gameObject, "BannerText");
        banner.MyText.text = Application.loadedLevelName;
        banner.fImageTime = 0.5f;
        banner.fTextTime = 0.5f;
        banner.EndColor = Color.clear;
        banner.TexEndColor = Color.clear;
    }
}
