// A stage's battle (one scene for every stage name of the stage table): spawn points R_0-R_8,
// BattleManger, the HUD with the five heroes' skill panels (Gameui), the result, level-up, pause and
// boss-warning panels (UI), the skill upgrade panel (Event), the battle items (InitBuff), the gold
// prompt (GoldPosition), the tutorial hints (XinShou), the camera and the three sound sources.
using UnityEngine;
using UnityEngine.UI;

public static class BattleScene
{
    // Distance between neighbouring spawn points of the 3x3 grid (monsters appear up to 10 past theirs).
    public const float Spacing = 8f;

    // Each hero's skill classes in the order of its skill slots 1-3 (the skill table's role_skillID_1..3).
    static readonly string[][] skills =
    {
        new[] { "Skill1_2", "Skill1_1", "Skill1_3" },
        new[] { "Skill2_1", "Skill2_2", "Skill2_3" },
        new[] { "Skill3_1", "Skill3_2", "Skill3_3" },
        new[] { "Skill4_1", "Skill4_2", "Skill4_3" },
        new[] { "Skill5_1", "Skill5_2", "Skill5_3" },
    };
    static readonly float[] cooldown = { 5f, 8f, 15f };   // SkillDate's SkillLengque by slot

    public static void Build()
    {
        for (int i = 0; i < 9; i++)
            Prefabs.Point("R_" + i, null, i % 3 * Spacing, 0, i / 3 * Spacing);

        GameObject camera = Kit.Obj("MainCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(Spacing, 10, -Spacing);
        ShakeCamera shake = camera.AddComponent<ShakeCamera>();

        Music music = Kit.Add<Music>("Music");
        music.movAudio = music.gameObject.AddComponent<AudioSource>();
        music.role1 = Kit.Clips("Music/Role1_", 5);
        music.role2 = Kit.Clips("Music/Role2_", 5);
        music.role3 = Kit.Clips("Music/Role3_", 5);
        music.role4 = Kit.Clips("Music/Role4_", 5);
        music.role5 = Kit.Clips("Music/Role5_", 5);
        music.run = Kit.Clip("Music/Run");
        music.gameObject.AddComponent<GameMusicSize>();
        Music2 music2 = Kit.Add<Music2>("Music2");
        music2.movAudio = music2.gameObject.AddComponent<AudioSource>();
        music2.music2 = Kit.Clips("Music/Battle", 8);
        MusicGold music3 = Kit.Add<MusicGold>("Music3");
        music3.movAudio = music3.gameObject.AddComponent<AudioSource>();
        music3.gold = Kit.Clip("Music/Gold");

        InfoGameDate info = Hud(shake, camera);
        GameObject ui = Panels(info.gameObject);
        UpgradePanel(info);
        Items();

        TiShi tishi = Kit.Add<TiShi>("GoldPosition");
        tishi.gen = Kit.Image("Gen", tishi.gameObject);
        tishi.gen.transform.localScale = Vector3.zero;
        tishi.sprite = Kit.Image("Sprite", tishi.gen.gameObject);
        tishi.gameObject.AddComponent<GetGoldPosition>().gold = info.gold_sprite.gameObject;

        XinShou_LvUp lvUp = Kit.Add<XinShou_LvUp>("XinShou");
        GameObject[] steps = Kit.Objs("XinShou", lvUp.gameObject, 5, false, 5);
        lvUp.xinshou5 = steps[0];
        lvUp.xinshou6 = steps[1];
        lvUp.xinshou7 = steps[2];
        lvUp.xinshou8 = steps[3];
        lvUp.xinshou9 = steps[4];

        // Last, so that everything its Awake finds is there.
        BattleManager manager = Kit.Add<BattleManager>("BattleManger");
        manager._maxRoom = 9;
        manager.xinshou = ui.transform.Find("KaiShi").gameObject;
    }

    // Gameui: stage, gold, diamonds, exp; the clouds; the tutorial's skill hints; the low-HP warning;
    // the pause button; one skill panel a hero (InfoGameDate shows the deployed hero's).
    static InfoGameDate Hud(ShakeCamera shake, GameObject camera)
    {
        InfoGameDate info = Kit.Add<InfoGameDate>("Gameui");
        GameObject g = info.gameObject;
        info.GuankaNumber = Kit.Text("GuankaNumber", g);
        info.GuankaNumber.gameObject.AddComponent<LetterSpacing>();
        info.player_lv = Kit.Text("Lv", g);
        info.player_gold = Kit.Text("Gold", g);
        info.gold_sprite = Kit.Image("GoldIcon", g);
        info.player_zuan = Kit.Text("Zuan", g);
        info.player_exp = Kit.Image("Exp", g);
        info.player_expText = Kit.Text("ExpText", g);

        GameObject yun = Kit.Obj("Yun", g);
        Kit.Obj("Yun1", yun, false);
        Kit.Obj("Yun2", yun, false);
        IsXinshou hints = Kit.Add<IsXinshou>("Skill1", g);
        hints._object = Kit.Objs("Tishi", hints.gameObject, 3, false);
        Kit.Obj("xueliang", g, false);

        info.skillobject = new GameObject[5];
        for (int h = 0; h < 5; h++)
        {
            GameObject panel = Kit.Obj("Skill" + (1001 + h), g);
            info.skillobject[h] = panel;
            for (int k = 0; k < 3; k++) SkillButton(skills[h][k], panel, k, shake, camera);
        }
        return info;
    }

    // One skill button: the skill script with its editor values, its cooldown mask and text.
    static void SkillButton(string type, GameObject panel, int slot, ShakeCamera shake, GameObject camera)
    {
        GameObject b = Kit.Obj(type, panel);
        b.AddComponent<Image>();
        b.AddComponent<Button>();
        Skill s = (Skill)b.AddComponent(typeof(Skill).Assembly.GetType(type));
        s.ID = type;
        s.name = "Skill" + (slot + 1);          // the Animator state it plays
        s.SkillTime = slot == 2 ? 2.5f : 1.5f;
        s.hureNum = 3;
        s.huerTime = 0.3f;
        Image mask = Kit.Image("Mask", b);
        GameObject time = Kit.Obj("Time", b, false);
        Text text = time.AddComponent<Text>();
        // The shared fields each skill class declares for itself.
        foreach (var f in s.GetType().GetFields())
        {
            if (f.DeclaringType == typeof(Skill)) continue;
            switch (f.Name)
            {
                case "time": f.SetValue(s, cooldown[slot]); break;
                case "mimage": f.SetValue(s, mask); break;
                case "mtext": f.SetValue(s, text); break;
                case "_mtext": f.SetValue(s, time); break;
                case "shake": f.SetValue(s, shake); break;
                case "_object": f.SetValue(s, camera); break;
                case "TXtime": case "TxTime": f.SetValue(s, 1f); break;
            }
        }
    }

    // UI: the boss warning, the win, lose, level-up and pause panels, the tutorial's first screen.
    static GameObject Panels(GameObject hud)
    {
        GameObject ui = Kit.Obj("UI");
        ui.AddComponent<BossTishi>().tishi = Kit.Obj("BossTishi", ui, false);

        GameObject win = Kit.Obj("Win", ui, false);
        win.AddComponent<UIDepth>().order = 10;
        Kit.Text("Gold", win);
        Kit.Text("Exp", win);
        Kit.Obj("XingXing", win).AddComponent<Delay>().delayTime = 0.5f;
        Kit.Add<AgainGame>("Again", win);
        Kit.Add<AgainGame>("Next", win);         // BackGame: the next stage
        Kit.Add<AgainGame>("Back", win);         // CloseGameWin: back to the menu

        GameObject lose = Kit.Obj("Lose", ui, false);
        Kit.Add<AgainGame>("Again", lose);
        Kit.Add<AgainGame>("Back", lose);        // CloseGame

        GameObject lvUp = Kit.Obj("ShengJi", ui, false);
        Kit.Add<ShengJiButton>("Button", lvUp).Panel = lvUp;

        GameObject pause = Kit.Obj("ZanTing", ui, false);
        Kit.Add<GameZanTing>("JiXu", pause).ui = pause;    // OnJiXuGame
        Kit.Add<GameZanTing>("FanHui", pause).ui = pause;  // OnBackGame
        Kit.Add<GameZanTing>("ZanTing", hud).ui = pause;  // OpenZanting

        GameObject start = Kit.Obj("KaiShi", ui, false);
        start.AddComponent<XinShou>();
        start.AddComponent<XianZhi>().kaishi = Kit.Add<Button>("Button", start);
        return ui;
    }

    // Event: the skill upgrade panel (Skill_Button) with one row a skill slot and its buy button (SkillLV).
    static void UpgradePanel(InfoGameDate info)
    {
        Skill_Button sb = Kit.Add<Skill_Button>("Event");
        GameObject e = sb.gameObject;
        sb.button = Kit.Objs("Open", e, 5, true, 1001);
        sb._object = Kit.Obj("Close", e);
        sb.image = Kit.Image("Panel", e);
        sb.image.transform.localPosition = new Vector3(0, -650, 0);
        sb.image.gameObject.AddComponent<Move>();
        sb.mobject = sb.image.gameObject;
        sb.name = new Text[3];
        sb.jieshao = new Text[3];
        sb.gold_Text = new Text[3];
        sb.lv_text = new Text[3];
        sb.weili = new Text[3];
        sb.Sprite = new Image[3];
        sb.sprite_gold = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject row = Kit.Obj("JiNeng" + (i + 1), sb.image.gameObject);
            sb.name[i] = Kit.Text("Name", row);
            sb.jieshao[i] = Kit.Text("JieShao", row);
            sb.gold_Text[i] = Kit.Text("Gold", row);
            sb.lv_text[i] = Kit.Text("Lv", row);
            sb.weili[i] = Kit.Text("WeiLi", row);
            sb.Sprite[i] = Kit.Image("Icon", row);
            sb.sprite_gold[i] = Kit.Image("ShengJi", row);
            SkillLV lv = sb.sprite_gold[i].gameObject.AddComponent<SkillLV>();
            lv.type = i + 1;
            lv.skillDate = sb;
            lv.gamedate = info;
            lv.texiao = Prefabs.Effect("TeXiao", row);
        }
    }

    // InitBuff: three item slots filled from the items chosen before the battle; Buff uses them.
    static void Items()
    {
        InitBuff ib = Kit.Add<InitBuff>("InitBuff");
        ib.gameObject.AddComponent<Buff>();
        ib.buffbutton = Kit.Objs("Buff", ib.gameObject, 3);
        ib.itemnum = new Text[3];
        ib.sprite = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            ib.buffbutton[i].AddComponent<Button>();
            ib.itemnum[i] = Kit.Text("Num", ib.buffbutton[i]);
            ib.sprite[i] = Kit.Image("Icon", ib.buffbutton[i]);
        }
    }
}
