/*
 * Ends or restarts a battle from the result and pause screens. Each action clears the monsters,
 * turns MoniGold into kept gold through ChengjiuGold, stores progress and loads a scene: the
 * current level, the next level or MainUI. A level's scene is found by matching GuankaID against
 * guankadate in GetGuankaName. BackGame advances GuankaID before the delayed BackGames runs, so
 * BackGames loads the next level. The actions that can follow a pause set Time.timeScale back to
 * 1.
 */
using UnityEngine;

public class AgainGame: MonoBehaviour
{    
    public  void Again()
    {
       
        BattleManager battlemanager = BattleManager.GetInstance();
        battlemanager.RemoveAllMonster();
        string guankaName = GetGuankaName(Player.GetInstance().GuankaID);
        // The scene switch only takes effect after this frame, so the lines below still run and
        // their state carries into the new scene.
        Application.LoadLevel(guankaName);
        Time.timeScale = 1.0f;
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        // When the Xinshou flag is false, progress is stored through XinShouDate instead of the
        // ordinary Savedata.
        if (!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().XinShouDate();  
        }
        else
        {
            Player.GetInstance().Savedata();
        }
    }

    public void BackGame()
    {
        Player.GetInstance().SetGuanKaType(Player.GetInstance().GuankaID);
        // Marks the finished level as cleared, then makes the next ID current; BackGames reads
        // this new ID one second later.
        Player.GetInstance().SetGuankaID(Player.GetInstance().GuankaID + 1);
        BattleManager battlemanager = BattleManager.GetInstance();
        battlemanager.RemoveAllMonster();
        GameObject Gameui = GameObject.Find("Gameui");
        GameObject Yun1 = Gameui.transform.Find("Yun").gameObject.transform.Find("Yun1").gameObject;
        Yun1.SetActive(true);
      
      

        GameObject role = BattleManager.GetInstance().getPlayer()[0] as GameObject;
        RoleScale roleScale = role.GetComponent<RoleScale>();
        roleScale.SetScale(false);

        Player.GetInstance().GameBackTexiao = true;
   
        // Invoke counts scaled time, so the one-second wait for the cloud transition needs
        // Time.timeScale above zero.
        Invoke("BackGames", 1);
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Player.GetInstance().Savedata();
    }

    private void BackGames()
    {
    
        string guankaName = GetGuankaName(Player.GetInstance().GuankaID);
        Application.LoadLevel(guankaName);
    }

    public void CloseGame()
    {
        Application.LoadLevel("MainUI");
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Time.timeScale = 1.0f;
        Player.GetInstance().gameMusic = true;
        if (!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().XinShouDate();
        }
        else
        {
            Player.GetInstance().Savedata();
        }
    }

    public void CloseGameWin()
    {
        Application.LoadLevel("MainUI");
        Player.GetInstance().SetGuanKaType(Player.GetInstance().GuankaID); //设置关卡通关情况
        Player.GetInstance().SetGuankaID(Player.GetInstance().GuankaID + 1);//下一关数据设置成正在进行的当前关卡
        Player.GetInstance().Savedata();
        Time.timeScale = 1.0f;
        Player.GetInstance().gameMusic = true;

        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);

        if (!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().SetXinShou();
            Player.GetInstance().Xinshou_key = 0;
        }
    }

    /// <summary>
    ///  根据关卡ID获取关卡名称
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private string GetGuankaName(int id)
    {
        Player play = Player.GetInstance();
        string name = string.Empty;
        // Scans a fixed 99 entries. A later match overwrites an earlier one, and with no match the
        // empty string is returned.
        for(int i = 0; i < 99; i ++)
        {
            if (id == play.guankadate[i].id )
            {
                name = play.guankadate[i].guankaName;
            }
        }
        return name;
    }
}
