/*
 * Redraws the hero detail panel for one role ID from Player data: portrait, model and skill
 * button, stats, level and a label. It then picks one of three button states: deployed, unlocked
 * (Role_suo) or locked with the hero's gold price. SetTiao fills the experience bar, and
 * InitMoxing shows only the model at index ID minus 1001.
 */
using UnityEngine;  
using UnityEngine.UI;  
public class UpDataWLW : MonoBehaviour {

	public Image name;
	public Text roleName;
	public Text Atk;
	public Text Armor;
	public Text Hp;
	public Text RoleLv;
	public Text RolelvName;

	public Image RoleExpTiao;
	//经验条的全部信息

	//解锁 文本提示
	public GameObject jingyan;
	public GameObject JieSuo_string;
	public Text JiesuoText_string;
	//解锁 按钮
	public GameObject JieSuoButton;
	public Text JieSuoGold;
	//出战按钮
	public GameObject YichuzhanObject;

	public GameObject ChuZhanButton;

	public GameObject[] role;
	public GameObject[] skillbutton;

	//礼包升级
	public GameObject libao_shengji;

	public void InitWLWData(int roleID){


		Player player = Player.GetInstance();

		Role_Info info = new Role_Info();

		int index = 0;
		// Linear search by role_id; if nothing matches, info keeps its freshly built value and index
		// stays 0, so entry 0's level is shown.
		for(int i = 0;i<player.Roledata.Length;i++){
			if(player.Roledata[i].data.role_id == roleID){
				info = player.Roledata[i].data;
				index = i;
				break;
			}
		}
		string stringname = "Image/"+roleID;
		// The portrait sprite is loaded from Resources at Image/ plus the ID, e.g. Image/1003.
		name.overrideSprite = Resources.Load( stringname.Trim(), typeof(Sprite) ) as Sprite;
		InitMoxing(roleID);
		roleName.text = info.role_name;
		Atk.text = (info.role_Atk).ToString();
		Armor.text = (info.role_Armor).ToString();
		Hp.text = (info.role_hp).ToString();
		RoleLv.text =  (player.Roledata[index].Role_lv).ToString();
		RolelvName.text = GetLvName(roleID);

		// 已出战
		if(player.player_roleID == roleID){
			YichuzhanObject.SetActive(true);
			ChuZhanButton.SetActive(false);
			JieSuoButton.SetActive(false);
			jingyan.SetActive(true);
			// The level-up pack entry is hidden from level 100 up.
			if(player.Roledata[index].Role_lv >= 100){
				libao_shengji.SetActive(false);
			}
			else{
				libao_shengji.SetActive(true);
			}
			SetTiao(roleID);
		}
		else if(player.Roledata[index].Role_suo == true){
			YichuzhanObject.SetActive(false);
			ChuZhanButton.SetActive(true);
			JieSuoButton.SetActive(false);
			jingyan.SetActive(true);
			if(player.Roledata[index].Role_lv >= 100){
				libao_shengji.SetActive(false);
			}
			else{
				libao_shengji.SetActive(true);
			}
			SetTiao(roleID);
		}
		else{
			// Locked: only the unlock button and its gold price show, and no experience bar is
			// drawn.
			YichuzhanObject.SetActive(false);
			ChuZhanButton.SetActive(false);
			JieSuoButton.SetActive(true);
			jingyan.SetActive(false);
			libao_shengji.SetActive(false);
			JieSuoGold.text = (info.role_gold).ToString();
		}
	}
	private void SetTiao(int id){
		Player player = Player.GetInstance();
		// Unlike InitWLWData, this indexes Roledata by ID minus 1001, so the array must be in ID
		// order.
		int index = id-1001;


		// Fill is the hero's exp over GetWLWexp of the next level, e.g. 30 of 120 gives 0.25.
		RoleExpTiao.fillAmount = (float)player.Roledata[index].Role_exp/(float)player.GetWLWexp(player.Roledata[index].Role_lv+1);
	}
	public void InitMoxing(int id){
		int key  = id-1001;
		// skillbutton needs at least as many entries as role.
		for(int i = 0;i<role.Length;i++){
			if(key == i){
				role[i].SetActive(true);
				skillbutton[i].SetActive(true);
			}
			else{
				role[i].SetActive(false);
				skillbutton[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Each of IDs 1001 to 1004 gets its own label, and any other ID falls through to the last one.
	/// </summary>
	private string GetLvName(int id){
		string lvName = string.Empty;
		if(id == 1001){
			lvName = "猪猪侠等级:";
		}
		else if(id == 1002){
			lvName = "超人强等级:";
		}
		else if(id == 1003){
			lvName = "菲菲等级:";
		}
		else if(id == 1004){
			lvName = "波比等级:";
		}
		else {
			lvName = "小呆呆等级:";
		}
		
		return lvName;
	}

}
