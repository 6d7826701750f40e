// The main menu: stats and the deployed hero (InitMain), the hero panel, the packs and their store
// answers, settings, about, achievements, the movie and the way to the stage select.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class MainUIScene
{
    public static void Build()
    {
        Kit.Add<AudioSource>("Music").gameObject.AddComponent<GameMusicSize>();
        Kit.Add<AudioSource>("Music2");
        Kit.Add<AudioSource>("Music3");

        // First-run overlays: the first leads to the stage select, the second to the hero panel.
        GameObject xinshou1 = Kit.Out("XinShou1", Scenes.GuanKa, false);
        GameObject xinshou2 = Kit.Obj("XinShou2", null, false);

        // The hero panel, its tutorial hint and its buttons.
        UpDataWLW wlw = Wlw(null, false);
        GameObject xinshou3 = Kit.Obj("XinShou3", wlw.gameObject, false);
        wlw.gameObject.AddComponent<GengHuanWlw>().wlw = wlw;

        // InitMain: stats, hero models with their idle animators, overlays.
        InitMain init = Kit.Add<InitMain>("InitMain");
        GameObject m = init.gameObject;
        init.player_lv = Kit.Text("Lv", m);
        init.player_gold = Kit.Text("Gold", m);
        init.player_zuan = Kit.Text("Zuan", m);
        init.player_exp = Kit.Image("Exp", m);
        init.player_expText = Kit.Text("ExpText", m);
        init.wlw = wlw;
        init.jiaose = Kit.Objs("", Kit.Obj("JiaoSe", m), 5, false, 1001);
        init.Zhu = Kit.Objs("", Kit.Obj("Zhu", m), 5, false, 1001);
        init.ation = Kit.Each<Animator>(init.jiaose);
        init.ation2 = Kit.Each<Animator>(init.Zhu);
        init.idie1Time = new[] { 2.5f, 2f, 2.5f, 2f, 2.5f };
        init.idie2Time = new[] { 3f, 2.5f, 3f, 2.5f, 3f };
        init._object_xinshou = xinshou1;
        init._object_xinshou2 = xinshou2;

        OpenWLW open = Kit.Add<OpenWLW>("OpenWLW");
        open.wlw = wlw.gameObject;
        open.init = init;
        open.xinshou2 = xinshou2;
        open.xinshou3 = xinshou3;

        // Packs: LiBao1-14 and the tutorial's free pack, with the prompt they all use.
        GameObject libao = Kit.Obj("LiBao");
        GameObject[] packs = Kit.Objs("LiBao", libao, 14, false);
        foreach (GameObject pack in packs) Kit.Add<LibaoClose>("Close", pack)._object = pack;
        XinShou_Libao free = Kit.Add<XinShou_Libao>("LiBao_XinShou", libao, false);
        free.wlw = wlw;
        Prompt("Tishi", libao);

        // Level-up pack entries: the panel's, and the tutorial hint's free one.
        LiBaoLV lv = wlw.libao_shengji.AddComponent<LiBaoLV>();
        lv.libao = packs[13];
        lv.xinshou3 = xinshou3;
        lv = xinshou3.AddComponent<LiBaoLV>();
        lv.libao = free.gameObject;
        lv.xinshou3 = xinshou3;

        // Unlock buys the browsed hero's pack (1002: LiBao2, 1003: LiBao4, 1004: LiBao3, 1005: LiBao5);
        // ChuZhan deploys the browsed hero once it is unlocked.
        foreach (GameObject button in new[] { wlw.JieSuoButton, wlw.ChuZhanButton })
        {
            Role_TypeButton b = button.AddComponent<Role_TypeButton>();
            b.wlw = wlw;
            b.libao = new[] { packs[1], packs[3], packs[2], packs[4] };
            button.AddComponent<Button>().onClick.AddListener(button == wlw.JieSuoButton ? (UnityAction)b.BuyRole : b.SetChuZhan);
        }

        // The store's answers (LiBaoOk_N.OnLibaoN) and the buy buttons (SDK_Libao.BuyLibaoN).
        GameObject ok = Kit.Obj("libaook");
        ok.AddComponent<LiBaoOk_1>();
        ok.AddComponent<LiBaoOk_2>().wlw = wlw;
        ok.AddComponent<LiBaoOk_3>().wlw = wlw;
        ok.AddComponent<LiBaoOk_4>().wlw = wlw;
        ok.AddComponent<LiBaoOk_5>().wlw = wlw;
        ok.AddComponent<LiBaoOk_6>();
        ok.AddComponent<LiBaoOk_7>();
        ok.AddComponent<LiBaoOk_8>();
        ok.AddComponent<LiBaoOk_9>();
        ok.AddComponent<LiBaoOk_10>();
        ok.AddComponent<LiBaoOk_11>();
        ok.AddComponent<LiBaoOk_12>();
        ok.AddComponent<LiBaoOk_13>();
        ok.AddComponent<LiBaoOk_14>().wlw = wlw;
        Kit.Add<SDK_Libao>("SDK_Libao").libaook = ok;

        // The trial and first-charge entry (it hides itself once both are bought).
        GameObject shop = Kit.Obj("ShopItem");
        shop.AddComponent<ShopItem>();
        Kit.Add<TanChuang>("LiBao1", shop)._object = packs[0];
        Kit.Add<TanChuang>("LiBao6", shop)._object = packs[5];

        // Settings and about, with the menu's buttons that open them.
        GameObject shezhi = Kit.Obj("SheZhi", null, false);
        Kit.Add<Button>("SheZhiButton").onClick.AddListener(shezhi.AddComponent<OnSheZhi>().Open);
        SheZhi sz = shezhi.AddComponent<SheZhi>();
        sz.slider = Kit.Add<Slider>("Slider", shezhi);
        sz.slider.value = 1;
        sz.toggle = Kit.Add<Toggle>("Toggle", shezhi);
        Kit.Add<Button>("GuanyuButton").onClick.AddListener(Kit.Add<Guanyu>("Guanyu", null, false).OpenGuanYu);

        // Achievements: one page with a grid per tab; items come from the AchievementItem prefab.
        AchievementSet set = Kit.Add<AchievementSet>("AchievementSet", null, false);
        GameObject s = set.gameObject;
        set.prefab = AchievementItem();
        set.otherGrid = Page("Other", s);
        set.fightingGrid = Page("Fighting", s);
        set.growUpGrid = Page("GrowUp", s);
        set.passThroughGrid = Page("PassThrough", s);
        set.premptLerp = Prompt("Tishi", s);
        set.text = Kit.Text("Zuan", s);
        // A tab a page: it shows its page and hides the others.
        GameObject[] pages = { set.otherGrid, set.fightingGrid, set.growUpGrid, set.passThroughGrid };
        GameObject tabs = Kit.Obj("Tab", s);
        foreach (GameObject grid in pages)
            Kit.Add<Button>(grid.transform.parent.name, tabs).onClick.AddListener(() =>
            {
                foreach (GameObject g in pages) g.transform.parent.gameObject.SetActive(g == grid);
            });

        // The achievement pop: ChangeScale grows it when one is completed.
        ChangeScale pop = Kit.Add<ChangeScale>("ChangeScale");
        pop.transform.localScale = Vector3.zero;
        pop.go = Kit.Obj("Go", pop.gameObject);

        // The deployed hero's movie; starting it loads the test scene.
        MovieTest movie = Kit.Add<MovieTest>("MovieTest", null, false);
        movie.movAudio = movie.gameObject.AddComponent<AudioSource>();
        movie.clip = Kit.Clips("Movie/", 5);
        movie.rend = movie.gameObject.AddComponent<Renderer>();

        // Buttons that open one panel each.
        GameObject tan = Kit.Obj("TanChuang");
        for (int i = 1; i < 14; i++)
            if (i != 5) Kit.Add<TanChuang>("LiBao" + (i + 1), tan)._object = packs[i];
        Kit.Add<TanChuang>("ChengJiu", tan)._object = s;
        Kit.Add<TanChuang>("Movie", tan)._object = movie.gameObject;

        Kit.Out("OutScene", Scenes.GuanKa);
    }

    // The hero panel UpDataWLW redraws (the main menu's and the stage select's).
    public static UpDataWLW Wlw(GameObject parent, bool active)
    {
        UpDataWLW w = Kit.Add<UpDataWLW>("WLW", parent, active);
        GameObject p = w.gameObject;
        w.name = Kit.Image("TouXiang", p);
        w.roleName = Kit.Text("RoleName", p);
        w.Atk = Kit.Text("Atk", p);
        w.Armor = Kit.Text("Armor", p);
        w.Hp = Kit.Text("Hp", p);
        w.RolelvName = Kit.Text("RoleLvName", p);
        w.RoleLv = Kit.Text("RoleLv", p);
        w.jingyan = Kit.Obj("JingYan", p);
        w.RoleExpTiao = Kit.Image("Tiao", w.jingyan);
        w.JieSuo_string = Kit.Obj("JieSuo_string", p, false);
        w.JiesuoText_string = Kit.Text("Text", w.JieSuo_string);
        w.JieSuoButton = Kit.Obj("JieSuoButton", p);
        w.JieSuoGold = Kit.Text("Gold", w.JieSuoButton);
        w.YichuzhanObject = Kit.Obj("YiChuZhan", p);
        w.ChuZhanButton = Kit.Obj("ChuZhanButton", p);
        w.role = Kit.Objs("", Kit.Obj("Role", p), 5, true, 1001);
        w.skillbutton = Kit.Objs("", Kit.Obj("SkillButton", p), 5, true, 1001);
        w.libao_shengji = Kit.Obj("LiBaoShengJi", p);
        return w;
    }

    // A prompt that shows a text for a moment.
    public static PremptLerp Prompt(string name, GameObject parent)
    {
        PremptLerp prompt = Kit.Add<PremptLerp>(name, parent, false);
        Kit.Text("Text", prompt.gameObject);
        return prompt;
    }

    // A tab page holding its grid (the items' grandparent is the AchievementSet).
    static GameObject Page(string name, GameObject set)
    {
        GameObject grid = Kit.Obj("Grid", Kit.Obj(name, set));
        grid.AddComponent<RectTransform>();
        return grid;
    }

    static GameObject AchievementItem()
    {
        AchievementItem item = Kit.Add<AchievementItem>("AchievementItem");
        GameObject go = item.gameObject;
        item.image = Kit.Image("Image", go);
        item.name = Kit.Text("Name", go);
        item.progressBar = Kit.Image("ProgressBar", go);
        item.progressBarText = Kit.Text("ProgressBarText", go);
        item.numText = Kit.Text("Num", go);
        // 1 not done, 2 done (the claim button), 3 claimed.
        item.gamestate = new[] { Kit.Obj("WeiWanCheng", go), Kit.Obj("LingQu", go), Kit.Obj("YiLingQu", go) };
        item.gamestate[1].AddComponent<Button>().onClick.AddListener(item.OnClick);
        return Kit.Prefab("Menu/AchievementItem", go);
    }
}
