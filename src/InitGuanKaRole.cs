/*
 * Builds a three-slot strip around one guanka id and shows the player's current role model in it.
 * Start creates the five role instances once, picks the id from the guanka entries and
 * Player.Xinshou, stores it in UpGuankaID and lays out the strip. Info redoes the same layout for
 * any id by moving those instances, so it must only run after Start has filled mrole. GetNames
 * maps each id to the name that both sprite paths are built from. In both Start and Info the model
 * shown is the one at player_roleID minus 1001.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家选择的关卡确定装的角色
/// </summary>
public class InitGuanKaRole : MonoBehaviour
{
    /// <summary>
    /// Role prefabs; indexes 0 to 4 are instantiated, so at least five entries are needed.
    /// </summary>
    public GameObject[] roles;

    /// <summary>
    /// Three alternative containers: xia holds the strip when the id is 1, shang when it is 99, and
    /// zhong for every other id.
    /// </summary>
    public GameObject shang;
    public GameObject zhong;
    public GameObject xia;

    /// <summary>
    /// Three labels, left to right, holding the ids of the three slots.
    /// </summary>
    public Text[] GuankaNumber;
    /// <summary>
    /// Refreshed with the current role id in Start.
    /// </summary>
    public UpDataWLW wlw;
    /// <summary>
    /// The five role instances made in Start and reused by Info and SetScale; null until Start has
    /// run.
    /// </summary>
    GameObject[] mrole;
    /// <summary>
    /// Per-slot images loaded from Image/GuanKa/ followed by the slot's name.
    /// </summary>
    public Image[] tiao;
    /// <summary>
    /// Per-slot images loaded from the same path as tiao with a _1 suffix.
    /// </summary>
    public Image[] paizi;
    void Start()
    {
        Player p = Player.GetInstance();
        mrole = new GameObject[5];
        // Zero-based role index, e.g. player_roleID 1003 gives 2; a value outside 0 to 4 leaves
        // every model hidden.
        int roleIndex = p.player_roleID - 1001;
        int index = 0;
        // GengHuanID starts equal to the current role; LiBaoOk_14 reads it to pick the role it
        // upgrades.
        p.GengHuanID = p.player_roleID;
        wlw.InitWLWData(p.player_roleID);
        // Keeps the ID of the last of the 99 entries whose suo flag is set, so later entries win;
        // if none is set, index stays 0.
        for (int i = 0; i < 99; i++)
        {
            if (p.guanka[i].suo )
            {
                index = p.guanka[i].ID;
            }
        }
        // When Xinshou is false the id is forced to 1 whatever the scan found; otherwise the
        // scanned id is stored for SetGuanka.
        if (p.Xinshou == false)
        {
            index = 1;
            p.UpGuankaID = 1;
        }
        else
        {
            p.UpGuankaID = index;
        }
        string a = string.Empty;
        string b = string.Empty;
        // The window of three ids is clamped at the ends: id 1 shows 1, 2, 3; id 99 shows 97, 98,
        // 99; any other id n shows n-1, n, n+1, e.g. 40 shows 39, 40, 41.
        if (index == 1)
        {
            xia.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                
                // Spawned at the container's world pose and then parented; SetParent keeps that
                // world pose, and the scale of 120 is set after parenting, so it is local to the
                // container.
                mrole[i] = Instantiate(roles[i], xia.transform.position, xia.transform.rotation) as GameObject;
                mrole[i].transform.SetParent(xia.transform);

                mrole[i].transform.localScale = new Vector3(120, 120, 120);
            }
            GuankaNumber[0].text = index.ToString();
            GuankaNumber[1].text = (index + 1).ToString();
            GuankaNumber[2].text = (index + 2).ToString();

            b = "Image/GuanKa/" + GetNames(index) + "_1";
            // Resources.Load gives null when no sprite exists at the path; Trim strips whitespace
            // around the name taken from the data.
            paizi[0].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(index + 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(index + 2) + "_1";
            paizi[2].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;


            a = "Image/GuanKa/" + GetNames(index);
            tiao[0].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(index + 1);
            tiao[1].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + (GetNames(index + 2));
            tiao[2].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite ;
        }
        else if (index == 99)
        {
            shang.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                mrole[i] = Instantiate(roles[i], shang.transform.position, shang.transform.rotation) as GameObject;
                mrole[i].transform.SetParent(shang.transform);
                mrole[i].transform.localScale = new Vector3(120, 120, 120);
            }
            GuankaNumber[0].text = (index - 2).ToString();
            GuankaNumber[1].text = (index - 1).ToString();
            GuankaNumber[2].text = (index).ToString();

            b = "Image/GuanKa/" + GetNames(index - 2) + "_1";
            paizi[0].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(index - 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(index) + "_1";
            paizi[2].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;


            a = "Image/GuanKa/" + GetNames(index - 2);
            tiao[0].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(index - 1);
            tiao[1].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(index);
            tiao[2].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            zhong.SetActive(true);

            for (int i = 0; i < 5; i++)
            {
                mrole[i] = Instantiate(roles[i], zhong.transform.position, zhong.transform.rotation) as GameObject;
                mrole[i].transform.SetParent(zhong.transform);

                mrole[i].transform.localScale = new Vector3(120, 120, 120);

            }
            GuankaNumber[0].text = (index - 1).ToString();
            GuankaNumber[1].text = (index).ToString();
            GuankaNumber[2].text = (index + 1).ToString();
            b = "Image/GuanKa/" + GetNames(index - 1) + "_1";
            paizi[0].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(index) + "_1";
            paizi[1].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(index + 1) + "_1";
            paizi[2].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;



            a = "Image/GuanKa/" + GetNames(index - 1);
            tiao[0].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(index);
            tiao[1].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(index + 1);
            tiao[2].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
           
        }
        // Only the instance at roleIndex stays active; the other four are hidden.
        for (int i = 0; i < 5; i++)
        {
            if (i == roleIndex)
            {
                mrole[i].SetActive(true);
            }
            else
            {
                mrole[i].SetActive(false);
            }
        }


    }
    /// <summary>
    /// Re-lays the strip for the id stored in UpGuankaID, which Start sets.
    /// </summary>
    public void SetGuanka()
    {
        Info(Player.GetInstance().UpGuankaID);
    }
    /// <summary>
    /// Same clamped window and sprite loading as Start, but it moves the existing instances instead
    /// of creating new ones.
    /// </summary>
    public void Info(int id)
    {
        // All three containers are switched off first, so only the one chosen below ends up
        // visible, whatever was shown before.
        shang.SetActive(false);
        zhong.SetActive(false);
        xia.SetActive(false);
        string a = string.Empty;
        string b = string.Empty;
        if (id == 1)
        {
            xia.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                // SetParent keeps world position by default, so local position and rotation are
                // reset to put the model at the new container's origin.
                mrole[i].transform.SetParent(xia.transform);


                mrole[i].transform.localPosition = Vector3.zero;
                mrole[i].transform.localRotation = Quaternion.identity;
                mrole[i].transform.localScale = new Vector3(120, 120, 120);
            }
            GuankaNumber[0].text = id.ToString();
            GuankaNumber[1].text = (id + 1).ToString();
            GuankaNumber[2].text = (id + 2).ToString();



            b = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[0].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(id + 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(id + 2) + "_1";
            paizi[2].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;


            a = "Image/GuanKa/" + GetNames(id);
            tiao[0].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(id + 1);
            tiao[1].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(id + 2);
            tiao[2].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;


        }
        else if (id == 99)
        {
            shang.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                mrole[i].transform.SetParent(shang.transform);
                mrole[i].transform.localScale = new Vector3(120, 120, 120);
                mrole[i].transform.localPosition = Vector3.zero;
                mrole[i].transform.localRotation = Quaternion.identity;
            }
            GuankaNumber[0].text = (id - 2).ToString();
            GuankaNumber[1].text = (id - 1).ToString();
            GuankaNumber[2].text = (id).ToString();

            b = "Image/GuanKa/" + GetNames(id - 2) + "_1";
            paizi[0].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(id - 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[2].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;



            a = "Image/GuanKa/" + GetNames(id - 2);
            tiao[0].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(id - 1);
            tiao[1].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(id);
            tiao[2].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;

        }
        else
        {
            zhong.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                mrole[i].transform.SetParent(zhong.transform);
                mrole[i].transform.localScale = new Vector3(120, 120, 120);
                mrole[i].transform.localPosition = Vector3.zero;
                mrole[i].transform.localRotation = Quaternion.identity;
            }
            GuankaNumber[0].text = (id - 1).ToString();
            GuankaNumber[1].text = (id).ToString();
            GuankaNumber[2].text = (id + 1).ToString();

            b = "Image/GuanKa/" + GetNames(id - 1) + "_1";
            paizi[0].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[1].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;
            b = "Image/GuanKa/" + GetNames(id + 1) + "_1";
            paizi[2].overrideSprite = Resources.Load(b.Trim(), typeof(Sprite)) as Sprite;



            a = "Image/GuanKa/" + GetNames(id - 1);
            tiao[0].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(id);
            tiao[1].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
            a = "Image/GuanKa/" + GetNames(id + 1);
            tiao[2].overrideSprite = Resources.Load(a.Trim(), typeof(Sprite)) as Sprite;
        }
        // The role id is read again, so a role change made after Start shows up here.
        int roleIndex = Player.GetInstance().player_roleID - 1001;
        for (int i = 0; i < 5; i++)
        {
            if (i == roleIndex)
            {
                mrole[i].SetActive(true);
            }
            else
            {
                mrole[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Linear scan of the 99 guankadate entries; returns the name of the last entry whose id
    /// matches, or an empty string when none does.
    /// </summary>
    private string GetNames(int id)
    {
        string guankaName = string.Empty;
        Player p = Player.GetInstance();
        for (int i = 0; i < 99; i++)
        {
            if(p.guankadate[i].id==id)
            {
                guankaName = p.guankadate[i].guankaName;
            }
        }
        return guankaName;
    }
    /// <summary>
    /// Hides all five role instances; they stay hidden until Info activates one again. Needs Start
    /// to have filled mrole.
    /// </summary>
    public void SetScale()
    {
        for (int i = 0; i < 5; i++)
        {
            mrole[i].SetActive(false);
        }
    }
}
