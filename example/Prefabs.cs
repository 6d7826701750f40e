// The fighters' prefabs: heroes Roles/Heros/1001-1005 and monsters Roles/Monsters/1-9 (BattleManager
// loads them by these paths), plus the damage-number templates HpSoldier instantiates. Each is built
// inactive and registered before it is switched on, so no script's Awake runs on the prefab itself.
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
    // How far a fighter looks for enemies (BattleEntityAOI.radius): the whole 3x3 field of spawn points.
    public const float AoiRadius = 40f;

    static GameObject harmText, heroText, baojiText, jiaxueText, shanbi;

    public static void Register()
    {
        harmText = Template("HarmText");
        heroText = Template("HeroHarmText");
        baojiText = Template("BaojiText");
        jiaxueText = Template("JiaxueText");
        GameObject s = Kit.Obj("Shanbi", null, false);
        s.AddComponent<Image>();
        shanbi = Register("UI/Harm/Shanbi", s);
        for (int id = 1001; id <= 1005; id++) Hero(id);
        for (int id = 1; id <= 9; id++) Monster(id);
    }

    // A hero: tag Player, fights on the player's taps (RoleAttck) and skills; its death loses the battle.
    static void Hero(int id)
    {
        GameObject go = Kit.Obj(id.ToString(), null, false);
        go.tag = "Player";
        Fighter(go, id, 2f, 1f, 5f);
        GameObject model = Kit.Obj("Role", go);
        GameObject shadow = Kit.Obj("YinYing", go);

        // Head UI: HP and shield bars, level, the buff name.
        GameObject ui = Kit.Obj("UI", go);
        ui.AddComponent<UIDepth>().order = 1;
        HpSoldier hp = Bars(go, ui, 2.5f);
        hp.Hudun2 = Kit.Obj("Hudun2", ui, false);
        OnTestPosition test = go.GetComponent<OnTestPosition>();
        test.LV = Kit.Text("LV", ui, "1");
        test.buffText = Kit.Obj("Buff", ui, false);
        test.buffString = Kit.Text("Text", test.buffText);

        // Skill and attack effects.
        SetXianShi fx = go.AddComponent<SetXianShi>();
        fx.Skill1 = Effect("Skill1", go);
        TestL delay = fx.Skill1.AddComponent<TestL>();
        delay.lizi = new[] { fx.Skill1.GetComponent<ParticleSystem>() };
        delay.time = 0.2f;
        fx.Skill2 = Effect("Skill2", go);
        fx.Skull3 = Effect("Skill3", go);
        fx.Attck = Effect("Attck", go);

        RoleScale scale = go.AddComponent<RoleScale>();
        scale.role = model;
        scale.UI = ui;
        scale.yinying = shadow;
        scale.ChuChangTeXiao = Effect("ChuChang", go);

        // The close-up camera of some skills (tagged as the main one while it replaces it).
        Skill_Canera cam = go.AddComponent<Skill_Canera>();
        cam.camera = Kit.Obj("SkillCamera", go, false);
        cam.camera.tag = "MainCamera";
        cam.camera.AddComponent<Camera>();
        cam.camera.transform.localPosition = new Vector3(0, 5, -6);
        cam.Player_UI = ui;
        cam.skill4_3_1 = Effect("Skill4_3_1", go);
        cam.skill4_3_2 = Effect("Skill4_3_2", go);

        SkillPosition pos = go.AddComponent<SkillPosition>();
        pos.qian = Point("Qian", go, 0, 0, 6);
        pos.hou = Point("Hou", go, 0, 0, -3);
        pos.feidao = Point("FeiDao", go, 0, 1, 10);
        pos.role = Point("Zhong", go, 0, 1, 0);
        pos.role2 = Point("Zhong2", go, 0, 1, 3);

        go.AddComponent<LoseGame>();
        Register("Roles/Heros/" + id, go);
    }

    // A monster: tapping its Canvas/Button makes the hero attack (RoleAttck.OnAttck); its death drops
    // gold and exp, and the last one wins the battle.
    static void Monster(int id)
    {
        GameObject go = Kit.Obj(id.ToString(), null, false);
        bool ranged = id == 4 || id == 8;
        Fighter(go, id, ranged ? 4f : 2f, ranged ? 1.5f : 1f, 3.5f);
        MostDead dead = go.AddComponent<MostDead>();
        dead.most = Kit.Obj("Role", go);
        dead.wuqi = Kit.Obj("WuQi", go);
        dead.yinying = Kit.Obj("YinYing", go);
        dead.atk = Kit.Obj("Atk", go);
        dead.texiao = Kit.Obj("SiWang", go, false);
        dead.texiao.AddComponent<AutoDestory_Effect>().DestoryTime = 2f;

        GameObject canvas = Kit.Obj("Canvas", go);
        dead.UI = canvas;
        HpSoldier hp = Bars(go, canvas, 2.5f);
        hp.Hudun2 = Kit.Obj("Hudun2", canvas, false);
        dead.hp = hp.hp_show;
        GameObject button = Kit.Obj("Button", canvas);
        button.AddComponent<Button>();
        Kit.Obj("xinshouyindao", button, false);

        Kit.Obj("Hit", go, false);
        GameObject music = Kit.Obj("Music", go);
        MusicMonster mm = music.AddComponent<MusicMonster>();
        mm.movAudio = music.AddComponent<AudioSource>();
        mm.monster = Kit.Clip("Music/Monster" + id);
        Kit.Obj("mingzhong1", go, false);
        Kit.Obj("xiaoguaijiaoxia", go);

        go.AddComponent<OnGold>().gold = Kit.Obj("JinBi", go, false);
        go.AddComponent<WinGame>();
        go.AddComponent<MonsterScale>()._object = new[] { dead.most, dead.wuqi, dead.yinying };
        Register("Roles/Monsters/" + id, go);
    }

    // What heroes and monsters share: stats, the AI with its four states, movement, animation, hits.
    static void Fighter(GameObject go, int id, float attDistance, float atkTime, float speed)
    {
        Soldier s = go.AddComponent<Soldier>();
        s.id = id;
        s.attDistance = attDistance;
        s.AtkTime = atkTime;
        go.AddComponent<BattleEntityAOI>().radius = AoiRadius;
        go.AddComponent<SoldierAI_Controller>();
        go.AddComponent<NavMeshAgent>().speed = speed;
        go.AddComponent<SoldierAI_IDLE>();
        go.AddComponent<SoldierAI_Chase>();
        go.AddComponent<SoldierAI_Attack>();
        go.AddComponent<SoldierAI_Dead>();
        go.AddComponent<Animator>();
        go.AddComponent<RoleAnimation>();
        go.AddComponent<Harm>();
        go.AddComponent<RoleAttck>();
        OnTestPosition test = go.AddComponent<OnTestPosition>();
        test._test = Point("_test", go, 0, 0, 3);
        test._test1 = Point("_test1", go, 0, 0, 1.5f);
        test.HitPosition = Point("HitPosition", go, 0, 0, -0.3f);
    }

    // The HP bar (shown once hit), the shield bar and the damage-number templates.
    static HpSoldier Bars(GameObject go, GameObject ui, float y)
    {
        HpSoldier hp = go.AddComponent<HpSoldier>();
        hp.soldier = go.GetComponent<Soldier>();
        hp.y = y;
        hp.hp_show = Kit.Obj("Hp", ui, false);
        hp.slider = Kit.Add<Slider>("Slider", hp.hp_show);
        hp.slider.value = 1;
        hp.HuDun = Kit.Add<Slider>("HuDun", ui);
        hp.mtext = harmText;
        hp.Zhujiao = heroText;
        hp.baoji = baojiText;
        hp.jiaxue = jiaxueText;
        hp.mSkilltext = harmText;
        hp.Shanbi = shanbi;
        return hp;
    }

    static GameObject Template(string name)
    {
        GameObject t = Kit.Obj(name, null, false);
        t.AddComponent<Text>();
        return Register("UI/Harm/" + name, t);
    }

    // An inactive effect with its particles (TeXiao plays, pauses, stops them).
    public static GameObject Effect(string name, GameObject parent)
    {
        GameObject fx = Kit.Obj(name, parent, false);
        fx.AddComponent<ParticleSystem>();
        fx.AddComponent<TeXiao>();
        return fx;
    }

    // An empty marker at a local position.
    public static GameObject Point(string name, GameObject parent, float x, float y, float z)
    {
        GameObject p = Kit.Obj(name, parent);
        p.transform.localPosition = new Vector3(x, y, z);
        return p;
    }

    static GameObject Register(string path, GameObject go)
    {
        Kit.Prefab(path, go);
        go.SetActive(true);
        return go;
    }
}
