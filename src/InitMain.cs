/*
 * Fills the main menu from the Player singleton on scene start: the two first-run overlays, a
 * one-time music start, level, gold, zuan and the experience bar, then the hero panel and the
 * deployed hero's model. InitUI repeats only the stat part so it can be called again after values
 * change. Hero models sit in five slots indexed by role ID minus 1001. SetAction, StopAction1 and
 * StopAction2 form an endless Invoke loop that plays a random idle animation on the hero at
 * GengHuanID, which Start sets before SetJiaoSe runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class InitMain : MonoBehaviour {
	public Text player_lv;
	public Text player_gold;
	public Text player_zuan;
	public Image player_exp;
	public Text player_expText;

	public UpDataWLW wlw;
	public Animator[] ation;
	public Animator[] ation2;
	public float[] idie1Time;
	public float[] idie2Time;
	public GameObject[] jiaose;
	public GameObject[] Zhu;
	public GameObject[] texiao1;
	public GameObject[] texiao2;
	public GameObject _object_xinshou;
	public GameObject _object_xinshou2;
	void Start () {

		Player player = Player.GetInstance();
		// Only the first overlay shows while Xinshou is unset, and XinShouDate is called in that
		// case; the second overlay is decided only once Xinshou is set.
		if(!player.Xinshou){

			_object_xinshou.SetActive(true);
			player.XinShouDate();
		}
		else{
			_object_xinshou.SetActive(false);
			if(!player.Xinshou2){

				_object_xinshou2.SetActive(true);
			}
			else{
				_object_xinshou2.SetActive(false);
			}
		}

		// gameMusic works as a one-shot flag: it is cleared whether or not music was started, so
		// later visits skip this block.
		if(player.gameMusic == true){
			if(player.StopMusic == false){
				Player.GetInstance().Set_Music(true);
			}
				player.gameMusic = false;
		}

		player_lv.text = player.player_lv.ToString();

		float shown_gold = 0;
		// Above 10000, gold is divided by 10000 and shown with the F format plus the suffix, e.g.
		// 12345 becomes 1.23; exactly 10000 still shows as a plain number.
		if(player.gold>10000){
			shown_gold = (float)player.gold/10000f;

			player_gold.text = shown_gold.ToString("F")+"万"; 
		}
		else{
			shown_gold = player.gold;
			player_gold.text = shown_gold.ToString();
		}
		player_zuan.text = player.zuan.ToString();

		// Bar fill is current exp over ReturnExp of the current level, e.g. 50 of 200 gives 0.25
		// and the text 25.0%.
		player_exp.fillAmount = (float)player.player_exp/(float)player.ReturnExp(player.player_lv);


		player_expText.text = ((float)player.player_exp/(float)player.ReturnExp(player.player_lv)*100f).ToString("F1")+"%";

		wlw.InitWLWData(player.player_roleID);

		player.GengHuanID = player.player_roleID;
		SetJiaoSe();
	}
	public void InitUI(){
		Player player = Player.GetInstance();
		player_lv.text = player.player_lv.ToString();
		
		float shown_gold = 0;
		if(player.gold>10000){
			shown_gold = (float)player.gold/10000f;
			
			player_gold.text = shown_gold.ToString("F")+"万"; 
		}
		else{
			shown_gold = player.gold;
			player_gold.text = shown_gold.ToString();
		}
		player_zuan.text = player.zuan.ToString();
		
		player_exp.fillAmount = (float)player.player_exp/(float)player.ReturnExp(player.player_lv);


		player_expText.text = ((float)player.player_exp/(float)player.ReturnExp(player.player_lv)*100f).ToString("F1")+"%";
	}
	public void SetJiaoSeActive(bool active){
		for(int i = 0;i<5;i++){
			jiaose[i].SetActive(active);
			Zhu[i].SetActive(active);
		}
	}

	public void SetJiaoSe(){
		SetAction();
		int id = Player.GetInstance().player_roleID-1001;
		for(int j =0;j<5;j++){
			if(id == j ){
				jiaose[j].SetActive(true);
				Zhu[j].SetActive(true);
			}
			else{
				jiaose[j].SetActive(false);
				Zhu[j].SetActive(false);
			}
		}
	}
	public void SetAction(){
		int id = Player.GetInstance().GengHuanID-1001;
		// Integer Random.Range excludes the max, so idle is 1 or 2; each branch waits its idle's time
		// before clearing its flag.
		int idle = Random.Range(1,3);
		if(idle == 1){
				ation[id].SetBool("Daiji1",true);
				ation2[id].SetBool("Daiji1",true);
				Invoke("StopAction1",idie1Time[id]);
		}
		else{
				ation[id].SetBool("Daiji2",true);
				ation2[id].SetBool("Daiji2",true);
				Invoke("StopAction2",idie2Time[id]);
		}
	}
	void StopAction1(){
		int id = Player.GetInstance().GengHuanID-1001;
			ation[id].SetBool("Daiji1",false);
			ation2[id].SetBool("Daiji1",false);
		// The next idle starts 4 to 7 whole seconds later.
		Invoke("SetAction",Random.Range(4,8));
	}
	void StopAction2(){
		int id = Player.GetInstance().GengHuanID-1001;
			ation[id].SetBool("Daiji2",false);
			ation2[id].SetBool("Daiji2",false);
		Invoke("SetAction",Random.Range(4,8));
	}
}
