/*
 * Fills the Player's tables from Resources/txt in Awake. A table is comma-separated text whose
 * first row names the struct's fields, so its columns can come in any order. Once the save is
 * read, every hero not yet in it gets its row of the hero table, and the save is written before
 * Player.Start reads it. Sits on the Player object after Player.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Reflection;

public class LoadTxtDate : MonoBehaviour
{
    void Awake()
    {
        Player player = Player.GetInstance();
        LoadTxt("Exp", player.lv_exp);
        LoadTxt("Role_LvData", player.wlwdata);
        LoadTxt("SkillDate", player.skilldate);
        LoadTxt("MonsterDate", player.monsterdate);
        LoadTxt("MonsterInfo", player.monsterinfo);
        LoadTxt("GuankaDiaoluo", player.guankadate);
        LoadTxt("GuankaMonsterNumber", player.monsternum);
        LoadTxt("BuffTxT", player.buff);
        LoadTxt("ItemDate", player.itemDate);

        Role_Info[] roles = new Role_Info[5];     // 英雄表 1001-1005
        LoadTxt("Role_Info", roles);
        player.data.Load();
        bool save = false;
        for (int i = 0; i < 5; i++)
        {
            if (player.data.gameData.roleinfo[i].role_id != 0)
            {
                continue;
            }
            for (int j = 0; j < roles.Length; j++)
            {
                if (roles[j].role_id == 1001 + i)
                {
                    player.InitRoleData(i, roles[j]);
                    save = true;
                }
            }
        }
        if (save)
        {
            player.data.Save();
        }
    }

    // 读表: 第一行是字段名, 每行填一个结构体
    private void LoadTxt(string name, Array date)
    {
        TextAsset textAsset = Resources.Load("txt/" + name, typeof(TextAsset)) as TextAsset;
        string[] lines = textAsset.text.Split('\n');
        string[] names = lines[0].Trim().Split(',');
        Type type = date.GetType().GetElementType();
        int row = 0;
        for (int i = 1; i < lines.Length && row < date.Length; i++)
        {
            string line = lines[i].Trim('\r');
            if (line == string.Empty)
            {
                continue;
            }
            string[] values = line.Split(',');
            object obj = Activator.CreateInstance(type);
            for (int j = 0; j < names.Length && j < values.Length; j++)
            {
                FieldInfo field = type.GetField(names[j]);
                if (field != null)
                {
                    field.SetValue(obj, ToValue(field.FieldType, values[j]));
                }
            }
            date.SetValue(obj, row++);
        }
    }

    // 文本转字段值, 枚举可写名字或数字
    public static object ToValue(Type type, string str)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, str);
        }
        if (type == typeof(string))
        {
            return str;
        }
        return Convert.ChangeType(str, type, CultureInfo.InvariantCulture);
    }
}
