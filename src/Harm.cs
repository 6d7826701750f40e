/*
 * Resolves combat hits between the player and monsters. It computes damage from attack, armor and
 * buffs, rolls dodge and crit, and subtracts the result from the target's life or shield. The
 * number then goes to the target's HpSoldier for display. Every method finds the player as element
 * 0 of BattleManager's player list and reads rates and buffs from the Player singleton. The hp
 * field is reassigned to each target's HpSoldier before it is used.
 */
using UnityEngine;
using System.Collections;
using System;

public class Harm : MonoBehaviour {

	BattleEntityAOI aoi;
	HpSoldier hp;
	private Renderer render;
	// Use this for initialization
	void Start () {
		aoi = GetComponent<BattleEntityAOI> ();
		hp = GetComponent<HpSoldier>();
	}
	// 攻击怪物
	public void  HarmMonster(){
		// Hits every monster within 5 units of the player that still has life. The monster list is
		// copied into a new ArrayList, so the loop walks a snapshot while monsters die during it.
		ArrayList player = BattleManager.GetInstance ().getPlayer ();
		GameObject playerObject = player [0] as GameObject;	
		ArrayList monsters = new ArrayList (BattleManager.GetInstance ().getMonsters ());
		for (int i = 0; i < monsters.Count; i++) {
			GameObject go = monsters [i] as GameObject;
			if (go == null) {		
				return;	
			}
			BattleEntity entity = go.GetComponentInChildren<BattleEntity> ();
			if (Vector3.Distance (playerObject.transform.position, go.transform.position) < 5 && entity.life > 0) {
				Soldier soldier = go.GetComponent<Soldier> ();
			    OnTestPosition testPosition = go.GetComponent<OnTestPosition>();
				testPosition.MoveAttack2 ();
				int Attack = playerObject.GetComponent<Soldier> ().Power;
				// A nonzero buff_ZhengGong raises attack by that fraction: Attack 100 with buff
				// 0.2 adds 20, giving 120.
				if (Player.GetInstance ().buff_ZhengGong != 0) {
					float buff_ZhenGong = Player.GetInstance ().buff_ZhengGong * Attack;
					Attack += (int)buff_ZhenGong;
				}		
				// Damage works out to 0.2 × Attack² / Armor: Attack 100 against Armor 20 gives 100
				// × 0.1 / 10 × 100 = 100.
				int harm = (int)(Attack * 0.1 / (soldier.Armor * 0.5) * Attack); 
				//判断暴击与闪避 
				Player instance = Player.GetInstance ();
				// Role IDs start at 1001, so role 1001 reads Roledata[0], and level 1 reads
				// wlwdata[0]; the dodge rate is the product of both table values.
				int index=instance.player_roleID-1001;
				float Shanbi=instance.wlwdata[instance.player_lv-1].role_ShanBi*instance.Roledata[index].data.role_ShanBi;
				int shanbi = (int)(Shanbi*100);
				int roll = UnityEngine.Random.Range (0, 101);
				// Integer Random.Range excludes its upper bound, so roll is 0–100. A dodge rate of
				// 0.15 becomes 15 and dodges on 15 of 101 rolls. A dodge skips all damage, sound
				// and effects for this monster.
				if (roll < shanbi) {
					go.GetComponent<HpSoldier> ().SetHarmShanbi ();
					continue;
				}
				GameObject music2=GameObject.Find("Music2");
				Music2 m_music2=music2.GetComponent<Music2>();
				m_music2.SetMusic(3);
				float Baoji=instance.wlwdata[instance.player_lv-1].role_BaoJi*instance.Roledata[index].data.role_BaoJi;
				int baoji=(int)(Baoji*100);
				int rand = UnityEngine.Random.Range(0, 101);				
				float re=harm*0.1f;	
				//伤害增加随机数
				int s = UnityEngine.Random.Range((int)(harm-re), (int)(harm+re));
				int count=1;
				if(rand<baoji){count+=1;}
				s*=count;
                //增益BUFF
                if (instance.buff_ZhengShang != 0) {
                    // buff_ZhengShang adds a fraction of the damage after the crit doubling, so
                    // crits gain the larger bonus.
                    float buff_ZhengShang = instance.buff_ZhengShang * s;
                    s += (int)buff_ZhengShang;
                }
                entity.life -= s;
				// Clearing deadType makes SetRemObject and the hiding of the xiaoguaijiaoxia child
				// run once per monster, even when later hits push life further below zero.
				if (entity.life <= 0 &&soldier.deadType) {
					soldier.deadType=false;
					SoldierAI_Dead soldier_Dead=go.GetComponent<SoldierAI_Dead>();
				    GameObject jiaoxia=go.transform.FindChild("xiaoguaijiaoxia").gameObject;
					jiaoxia.SetActive (false);				
					soldier_Dead.SetRemObject ();
				}				
				GameObject mingzhong=go.transform.Find("mingzhong1").gameObject;
				go.GetComponent<RoleAnimation>().ForceDo("Injured", true);
				mingzhong.SetActive (false);
				// Turning the hit effect off and on re-enables it on every hit, even when it is
				// still active from the previous one.
				mingzhong.SetActive (true);
				hp = go.GetComponent<HpSoldier> ();
				//界面等数据
			    hp.SetShow (true);
				hp.SetHpScale ();			
				// The same rand that decided the crit picks the popup, so the crit style matches
				// the doubled number.
				if(rand<baoji){
						hp.SetHarmBaoJi(s);	
				}else { hp.SetHarm (s);}						
			}		
		} 
	}
	/// <summary>
	/// Applies a monster hit of the given power to the player; entity is the attacker and receives
	/// any reflected damage.
	/// </summary>
	public void HarmPlayer(int power,BattleEntity entity){
		//无敌护盾BUFF判断
		if (Player.GetInstance().buff_WuDi) {
			// Invincibility ignores the hit before any dodge roll or popup.
			return;
		}
		ArrayList player = BattleManager.GetInstance().getPlayer();
		GameObject go = player[0] as GameObject ;
		Soldier soldier = go.GetComponent<Soldier>();
		BattleEntity battleEntity = go.GetComponent<BattleEntity>();
		int armor=soldier.Armor;

		//减益
		if (Player.GetInstance().buff_ZhengFang != 0) {
			// buff_ZhengFang raises armor by a fraction, which lowers harm through the same 0.2 ×
			// power² / armor formula.
			float buff_ZhenFang = Player.GetInstance().buff_ZhengFang * armor;
			armor += (int)buff_ZhenFang;
		}
		int harm = (int)(power * 0.1 / (armor * 0.5) * power); 		
		//判断暴击与闪避 
		Player instance = Player.GetInstance();
		// Dodge and crit rates come from the current stage's monster row, with GuankaID 1 reading
		// monsterdate[0].
		float Shanbi=instance.monsterdate[instance.GuankaID-1].MonsterShanBi;
		int shanbi = (int)(Shanbi*100);		
		int roll = UnityEngine.Random.Range (0, 101);
		if (roll < shanbi) {
			go.GetComponent<HpSoldier>().SetHarmShanbi();
			return;
		}
		float Baoji=instance.monsterdate[instance.GuankaID-1].MonsterBaoJi;
		int baoji=(int)(Baoji*100);		
		int rand = UnityEngine.Random.Range(0, 101);	
		float re=harm*0.1f;	
		//伤害增加随机数
		int s = UnityEngine.Random.Range((int)(harm-re), (int)(harm+re));
		int count=1;
		if(rand<baoji){count+=1;}
		s*=count;
		hp = go.GetComponent<HpSoldier>();
		//有无护盾  
		if (instance.buff_HuDunBool) 
		{				
			// While the shield buff is on, all damage goes to soldier.HuDun and life is left
			// untouched; SetHuDunScale closes the buff once HuDun reaches zero.
			soldier.HuDun-=s;
				hp.SetHuDunScale();		
		} else 
		{
			// PanDuanPingXue runs after the life change, so the low-HP warning reflects the new
			// value.
			battleEntity.life -= s;
			hp.SetShow (true);
			hp.SetHpScale ();
			hp.PanDuanPingXue();
		}
		//返伤即时触发	
		if (instance.buff_fanshang != 0) {
			// Reflection is a fraction of s, applied whether the shield or life absorbed the hit:
			// buff 0.3 on s 50 takes 15 from the attacker.
			float fanshang =Player.GetInstance().buff_fanshang*s;
			entity.life-=(int)fanshang;
		}		

		//判断暴击
		if(rand<baoji){
				hp.SetHarmBaoJi (s);
		}else {hp.SetHarmPlayer (s);}
	}
	/// <summary>
	/// Deals skill damage rolled in [minPower, maxPower) to each monster in the player's AOI list
	/// within 6 units. Unlike melee, there is no dodge roll.
	/// </summary>
	public void  Skillround(Vector3 position,int minPower,int maxPower){
		ArrayList player = BattleManager.GetInstance ().getPlayer ();
		GameObject go = player [0] as GameObject;	
		BattleEntityAOI aoi = go.GetComponent<BattleEntityAOI> ();
		ArrayList enity = aoi.GetAOIList ();
		// An empty AOI list triggers one scan and a re-read before the loop.
		if (enity.Count == 0) {
			aoi.Scanning ();
			enity = aoi.GetAOIList ();
		}
		for (int i = 0; i < enity.Count; i++) {
			GameObject monster = enity [i] as GameObject;
			if (monster == null) {		
				continue;	
			}
			if (Vector3.Distance (go.transform.position, monster.transform.position) < 6) {
				BattleEntity entity = monster.GetComponent<BattleEntity> ();
				Soldier soldier = monster.GetComponent<Soldier> ();
				int min = minPower, max = maxPower;
				if (Player.GetInstance ().buff_ZhengGong != 0) {
					// The attack buff raises both ends of the roll: 100–200 with buff 0.5 becomes
					// 150–300.
					float buff_ZhenGong = Player.GetInstance ().buff_ZhengGong * minPower;
					min += (int)buff_ZhenGong;
				    float buff_ZhenGongB = Player.GetInstance ().buff_ZhengGong * maxPower;
					max += (int)buff_ZhenGongB;
				}					
				int harm  =UnityEngine.Random.Range(min,max);
					//判断（玩家）暴击 
					Player instance = Player.GetInstance ();
					int index=instance.player_roleID-1001;
					float Baoji=instance.wlwdata[instance.player_lv-1].role_BaoJi*instance.Roledata[index].data.role_BaoJi;
					int baoji=(int)(Baoji*100);
					int rand = UnityEngine.Random.Range(0, 101);
					float re=harm*0.1f;					
					int s = UnityEngine.Random.Range((int)(harm-re), (int)(harm+re));
					int count=1;
					if(rand<baoji){count+=1;}
					s*=count;
                //增益BUFF
                if (instance.buff_ZhengShang != 0) {
                    float buff_ZhengShang = instance.buff_ZhengShang * s;
                    s += (int)buff_ZhengShang;
                }
                entity.life -= s;
					SoldierAI_Dead soldier_Dead=monster.GetComponent<SoldierAI_Dead>();
					// deadType again limits SetRemObject to the first time life drops to zero or
					// below.
					if(entity.life<=0&&soldier.deadType){	
					    soldier.deadType=false;
						soldier_Dead.SetRemObject();			
					}
					hp=monster.GetComponent<HpSoldier>();
					hp.SetShow(true);
					hp.SetHpScale();
					// Skill hits use the skill popups, choosing the crit one with the same rand
					// used for doubling.
					if(rand<baoji){hp.SetSkillBaoji(s);} else  hp.SetSkillHarm(s);					
			}
		}
	}
	//单体攻击验证
		public void  SkillAlone(GameObject alone,int minPower,int maxPower){
			// Runs the Skillround calculation on one given target with no distance check, and does
			// nothing for a null target.
			GameObject monster = alone;
			if (monster == null) {		
				return;	
			}
			BattleEntity entity = monster.GetComponent<BattleEntity> ();
			Soldier soldier = monster.GetComponent<Soldier> ();
			if (Player.GetInstance ().buff_ZhengGong != 0) {
				float buff_ZhenGong = Player.GetInstance ().buff_ZhengGong * minPower;
				minPower += (int)buff_ZhenGong;
				float buff_ZhenGongB = Player.GetInstance ().buff_ZhengGong * maxPower;
				maxPower += (int)buff_ZhenGongB;
			}					
			int harm  =UnityEngine.Random.Range(minPower,maxPower);
			//判断（玩家）暴击 
			Player instance = Player.GetInstance ();
			int index=instance.player_roleID-1001;
			float Baoji=instance.wlwdata[instance.player_lv-1].role_BaoJi*instance.Roledata[index].data.role_BaoJi;
			int baoji=(int)(Baoji*100);
			int rand = UnityEngine.Random.Range(0, 101);
			float re=harm*0.1f;					
			int s = UnityEngine.Random.Range((int)(harm-re), (int)(harm+re));
			int count=1;
			if(rand<baoji){count+=1;}
			s*=count;
        //增益BUFF
        if (instance.buff_ZhengShang != 0) {
            float buff_ZhengShang = instance.buff_ZhengShang * s;
            s += (int)buff_ZhengShang;
        }
        entity.life -= s;
			SoldierAI_Dead soldier_Dead=monster.GetComponent<SoldierAI_Dead>();
			if(entity.life<=0&&soldier.deadType){	
				soldier.deadType=false;
				soldier_Dead.SetRemObject();			
			}
			hp=monster.GetComponent<HpSoldier>();
			hp.SetShow(true);
			hp.SetHpScale();
			if(rand<baoji){hp.SetSkillBaoji(s);} else  hp.SetSkillHarm(s);					
	}
}
