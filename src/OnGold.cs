/*
 * A killed monster's gold: XiaoGold..MaxGold of the stage's monster row, or the stage's boss drop
 * (BoosD) for a boss. The gold goes to the Player and the HUD at once; a coin flies from the
 * monster to the HUD's gold icon (GoldPosition) and rings (MusicGold on Music3) when it lands.
 */
using UnityEngine;
using DG.Tweening;

public class OnGold : MonoBehaviour
{
    public GameObject gold;   // 金币特效

    public void SetGold()
    {
        Player p = Player.GetInstance();
        int num = 0;
        if (p.Boss_ShuaXin)
        {
            MonsterDate date = p.monsterdate[p.GuankaID - 1];
            num = Random.Range(date.XiaoGold, date.MaxGold + 1);
        }
        else
        {
            for (int i = 0; i < p.guankadate.Length; i++)
            {
                if (p.guankadate[i].id == p.GuankaID)
                {
                    num = p.guankadate[i].BoosD;
                }
            }
        }
        p.AddGold(num);
        p.MoniGold += num;
        InfoGameDate info = FindObjectOfType(typeof(InfoGameDate)) as InfoGameDate;
        info.UpUIGold();

        GameObject coin = Instantiate(gold, transform.position, transform.rotation) as GameObject;
        coin.SetActive(true);
        Vector3 to = GameObject.Find("GoldPosition").GetComponent<GetGoldPosition>().GetGold();
        Tweener t = coin.transform.DOMove(to, 0.8f);
        t.onComplete = () =>
        {
            GameObject.Find("Music3").GetComponent<MusicGold>().PlayGoldMusic();
            Destroy(coin);
        };
    }
}
