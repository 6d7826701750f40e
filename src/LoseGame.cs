/*
 * Runs the defeat sequence: it stops this object's AI, closes the backpack and plays the player's
 * death animation. It then idles and stops each entity in this object's AOI list and disables
 * skills. The Lose UI appears at 2 s and time freezes at 2.2 s.
 */
using UnityEngine;
using System.Collections;

public class LoseGame : MonoBehaviour {
	BattleEntityAOI aoi;
	SoldierAI_Controller controller;
	
	// Use this for initialization
	void Start () 
	{

	}
	public void OnLoseGmae(){
	
		//屏蔽战败ai移动

		controller = GetComponent<SoldierAI_Controller>();
		controller.StopAI ();
		GameObject Event=GameObject.Find("Event");
		Skill_Button skillButton=Event.GetComponent<Skill_Button> ();
		skillButton.CloseBeibao ();
		GameObject role = BattleManager.GetInstance ().getPlayer()[0] as GameObject;
		//玩家死亡动画
		Player insance=Player.GetInstance();
		if (insance.player_roleID == 1001) {
			// Role 1001 plays the state named Detah; other roles play Death.
			role.GetComponent<RoleAnimation>().ForceDo ("Detah", true);
		}else{
			role.GetComponent<RoleAnimation>().ForceDo ("Death", true);
		}
		//关闭怪物ai
		aoi = GetComponent<BattleEntityAOI>();
		ArrayList goList = aoi.GetAOIList();
		for (int i = 0; i < goList.Count; i++)
		{
			GameObject go = goList [i] as GameObject;
			if (go != null)
			{			
				SoldierAI_Controller i_controller =   go.GetComponent<SoldierAI_Controller>() ;
				RoleAnimation roleAnimation=go.GetComponent<RoleAnimation>();
				 // Monsters are forced to Idle before their AI stops, so none is left mid-attack.
				 roleAnimation.ForceDo("Idle", true);
				i_controller.StopAI ();
			}

		}
		//屏蔽技能释放
		Player.GetInstance().skillRole=false;

		// Invoke runs on scaled time, so UiShow must fire before timeScale becomes zero at 2.2 s;
		// after that, no scaled-time Invoke would run.
		Invoke ("UiShow", 2f);
		Invoke ("StopAllAi", 2.2f);
	}

	void StopAllAi(){
		Time.timeScale = 0;		
	}
	void UiShow(){
		GameObject music2 =GameObject.Find("Music2");
		Music2 music=music2.GetComponent<Music2>();
		music.SetMusic (6);
		GameObject ui=GameObject.Find ("UI");
		GameObject lose=ui.transform.Find ("Lose").gameObject;
		lose.SetActive (true);	
	}
}
