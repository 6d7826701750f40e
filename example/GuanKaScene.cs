// The stage select: the stage list (InitGuanKa), the chosen stage and its neighbours with the hero
// (InitGuanKaRole), the cloud effect, the pre-battle item button, the way into battle and back.
using UnityEngine;
using UnityEngine.UI;

public static class GuanKaScene
{
    public static void Build()
    {
        GameObject ui = Kit.Obj("UI");
        Kit.Obj("Texiao", ui, false);
        Kit.Obj("Di", ui);

        GameObject init = Kit.Obj("InitGuanKa");
        InitGuanKa list = init.AddComponent<InitGuanKa>();
        list.tongguan = StageButton("tongguan");
        list.dangqian = StageButton("dangqian");
        list.suo = StageButton("suo");
        list.gen = Kit.Obj("Gen", init);
        list.bar = Kit.Add<Scrollbar>("Scrollbar", init);
        list._object_xinshou = Kit.Obj("XinShou1", init, false);

        InitGuanKaRole role = init.AddComponent<InitGuanKaRole>();
        role.roles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject hero = Kit.Obj((1001 + i).ToString());
            hero.AddComponent<Animator>();
            role.roles[i] = Kit.Prefab("Menu/GuanKaRole/" + (1001 + i), hero);
        }
        role.shang = Kit.Obj("Shang", init, false);
        role.zhong = Kit.Obj("Zhong", init, false);
        role.xia = Kit.Obj("Xia", init, false);
        role.GuankaNumber = new Text[3];
        role.tiao = new Image[3];
        role.paizi = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject g = Kit.Obj("Guanka" + (i + 1), init);
            role.GuankaNumber[i] = Kit.Text("GuankaNumber", g);
            role.tiao[i] = Kit.Image("Tiao", g);
            role.paizi[i] = Kit.Image("Paizi", g);
        }
        role.wlw = MainUIScene.Wlw(null, true);

        Kit.Add<CloseYun>("CloseYun");
        Kit.Add<GoGame>("GoGame");
        // The pre-battle item buttons, one a battle item (500004-500037), each with its mark.
        GameObject items = Kit.Obj("Item");
        for (int id = 500004; id <= 500037; id++)
        {
            ItemButton b = Kit.Add<ItemButton>(id.ToString(), items);
            b.itemID = id;
            b.xuanzhong = Kit.Obj("XuanZhong", b.gameObject, false);
        }
        Kit.Out("OutScene", Scenes.MainUI);
    }

    // A stage button prefab: GuanKaButton and the stage's number.
    static GameObject StageButton(string name)
    {
        GameObject b = Kit.Obj(name);
        b.AddComponent<GuanKaButton>();
        Kit.Text("GuankaNumber", b);
        return Kit.Prefab("Menu/GuanKa/" + name, b);
    }
}
