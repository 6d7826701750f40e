/*
 * Drives a soldier's overhead UI: an HP slider, a shield slider, a low-HP warning and floating
 * combat text. LateUpdate places the sliders at height y above the soldier and turns them to face
 * the main camera. Each popup method clones a prefab at hp_show and parents it there. It then
 * grows the clone from zero scale, shrinks it, floats it upward and destroys it, chaining DOTween
 * onComplete callbacks. Sizes double when Player.Boss_ShuaXin is true. Harm calls SetShow,
 * SetHpScale and then one popup after changing life.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Unity adds a Soldier alongside this component, so the GetComponent in Start finds one.
/// </summary>
[RequireComponent(typeof(Soldier))]
public class HpSoldier : MonoBehaviour {


	public GameObject hp_show;
	public GameObject Hudun2;
	public Slider slider;
	public Slider HuDun;
	/// <summary>
	/// World height of the HP slider; the shield slider sits 0.3 above it.
	/// </summary>
	public float y;
	/// <summary>
	/// Mirrors the last SetShow value; while false, LateUpdate keeps hp_show hidden.
	/// </summary>
	public bool Isshow;
	public Soldier soldier;
	public GameObject mtext;
	public GameObject Zhujiao;
	public GameObject baoji;
	public GameObject Shanbi;
	public GameObject jiaxue;
	public GameObject mSkilltext;

	// Use this for initialization
	void Start () {
		soldier = GetComponent<Soldier> ();
	}
	// 血量低于两成时显示低血量提示
	public void PanDuanPingXue(){
		// The warning shows at or below 20% of MaxLife: MaxLife 500 gives 100, so life 100 shows
		// it and 101 hides it. The Gameui lookup runs on every call.
		float BaiFenBi = soldier.MaxLife * 0.2f;
		if (soldier.life <= BaiFenBi) {
			GameObject xuelaing = GameObject.Find ("Gameui").transform.Find ("xueliang").gameObject;
			xuelaing.SetActive (true);
		} else {
			GameObject xuelaing = GameObject.Find ("Gameui").transform.Find ("xueliang").gameObject;
			xuelaing.SetActive (false);
		}
	}

	//设置血条显示
	public void SetHpScale(){
		// Both values are cast to float so 30 of 120 gives 0.25 rather than integer 0.
		slider.value = (float)soldier.life/(float)soldier.MaxLife;
	}
	//界面护盾显示
	public void SetHuDun(bool or){
		Hudun2.SetActive (or);
	}
	//设置护盾
	public void SetHuDunScale(){
		// A positive shield sets the bar to HuDun/MaxHuDun; at zero or below, the Buff on InitBuff
		// closes the shield instead of the bar being updated.
		if (soldier.HuDun > 0) {			
			HuDun.value = (float)soldier.HuDun/(float)soldier.MaxHuDun;	
		} else {
			GameObject initbuff=GameObject.Find ("InitBuff");
			Buff buff=initbuff.GetComponent<Buff>();
			buff.CloseHuDun ();
		}
	}	 
	//设置界面显示
	
	public void SetShow (bool show){
		hp_show.SetActive (show);
		Isshow = show;	
	}

	/// <summary>
	/// LateUpdate runs after every Update, so the bars follow the soldier's position for this
	/// frame; the shield bar moves only while the shield buff is on.
	/// </summary>
	void LateUpdate(){
		if(Player.GetInstance().buff_HuDunBool){
			HuDun.transform.position = new Vector3 (transform.position.x ,  y + 0.3f, transform.position.z);
			HuDun.transform.rotation =Camera.main.transform.rotation;
		}

		if (Isshow) {
			slider.transform.position = new Vector3 (transform.position.x ,  y, transform.position.z);	
			slider.transform.rotation =Camera.main.transform.rotation;
		} else {
			// SetShow(false) is reapplied each frame, so hp_show stays off even if something else
			// activated it.
			SetShow (false);
		}
	}
	//文字加血动画
	public void SetJiaXue(int harm){	
		Vector3 start = new Vector3(hp_show.transform.position.x-0.5f, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		GameObject text = Instantiate (jiaxue, start , hp_show.transform.rotation) as GameObject;
		// Before SetParent the clone has no parent, so localPosition is the world position start,
		// 0.5 left of and 1 above the panel; SetParent keeps that world position.
		text.transform.localPosition = new Vector3(start.x, start.y , start.z);
		text.transform.SetParent(hp_show.transform);
		text.transform.localScale = Vector3.zero;
		// Grows to 0.9 in 0.1 s, shrinks to 0.5 in 0.2 s, rises to 2.5 above the panel in 0.8 s,
		// then destroys itself; each step starts only in the previous tween's onComplete.
		Tweener scale =text.GetComponent<Text> ().rectTransform.DOScale (new Vector3 (0.9f, 0.9f, 0.9f), 0.1f);
		scale.onComplete = ()=>{
			Tweener scale2 =text.GetComponent<Text> ().rectTransform.DOScale (new Vector3 (0.5f,0.5f,0.5f), 0.2f);
			scale2.onComplete=()=>{				
				Tweener move=text.GetComponent<Text> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2.5f, 0.8f, false);
				move.onComplete=()=>{ 
					Destroy(text);
				};			
			};		
		};		
		// The text is filled after the tween starts, but the clone is still at zero scale, so
		// nothing shows unset.
		text.GetComponent <Text>().text = "+"+harm;	
	}
	//近战伤害字体动画
	public void SetHarm(int harm){
		//以伤害创建数字
		Vector3 start = new Vector3(hp_show.transform.position.x-0.5f, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		GameObject text = Instantiate (mtext, start , hp_show.transform.rotation) as GameObject;
		text.transform.localPosition = new Vector3(start.x, start.y , start.z);
		text.transform.SetParent(hp_show.transform);
		text.transform.localScale = Vector3.zero;
		float flo=0;
		// Boss_ShuaXin doubles both scale targets: 0.45 becomes 0.9 and 0.25 becomes 0.5.
		if(Player.GetInstance().Boss_ShuaXin==false){
			flo=0.45f;
		}else{
			flo=0.9f;
		}
		Vector3 initS = new Vector3 (flo, flo, flo);
		Tweener scale =text.GetComponent<Text> ().rectTransform.DOScale (initS, 0.1f);
		scale.onComplete = ()=>{
			float flo2=0;
			if(Player.GetInstance().Boss_ShuaXin==false){
				flo2=0.25f;
			}else{
				flo2=0.5f;
			}
			Vector3 initS2 = new Vector3 (flo2,flo2,flo2);
			Tweener scale2 =text.GetComponent<Text> ().rectTransform.DOScale (initS2, 0.2f);
			scale2.onComplete=()=>{

				// The rise target reads hp_show's position when this callback runs, so the text
				// ends 2.5 above wherever the panel is then.
				Tweener move=text.GetComponent<Text> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2.5f, 0.8f, false);
				move.onComplete=()=>{ 
					Destroy(text);
				};	
			};

		};
		text.GetComponent <Text>().text = harm.ToString();
	}
	//近战伤害主角

	public void SetHarmPlayer(int harm){
		//以伤害创建数字
		Vector3 start = new Vector3(hp_show.transform.position.x-0.5f, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		// Same sequence as SetHarm, with the Zhujiao prefab and fixed sizes of 0.8 then 0.4.
		GameObject text = Instantiate (Zhujiao, start , hp_show.transform.rotation) as GameObject;
		text.transform.localPosition = new Vector3(start.x, start.y , start.z);
		text.transform.SetParent(hp_show.transform);
		text.transform.localScale = Vector3.zero;
		Tweener scale =text.GetComponent<Text> ().rectTransform.DOScale (new Vector3 (0.8f, 0.8f, 0.8f), 0.1f);
		scale.onComplete = ()=>{
			Tweener scale2 =text.GetComponent<Text> ().rectTransform.DOScale (new Vector3 (0.4f,0.4f,0.4f), 0.2f);
			scale2.onComplete=()=>{

				Tweener move=text.GetComponent<Text> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2.5f, 0.8f, false);
				move.onComplete=()=>{ 
					Destroy(text);
				};	
			};


		};		
		text.GetComponent <Text>().text = harm.ToString();
	}
	//暴击伤害
	public void SetHarmBaoJi(int harm){		
		//以伤害创建数字
		Vector3 start = new Vector3(hp_show.transform.position.x-1f, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		// Crit text starts 1 left of the panel, grows for 0.2 s to 0.75 (1.5 for bosses), shrinks
		// to 0.35 (0.7), then rises for 1.2 s.
		GameObject text = Instantiate (baoji, start , hp_show.transform.rotation) as GameObject;
		text.transform.localPosition = new Vector3(start.x, start.y , start.z);
		text.transform.SetParent(hp_show.transform);
		text.transform.localScale = Vector3.zero;
		float flo=0;
		if (Player.GetInstance().Boss_ShuaXin == false) {
			flo = 0.75f;
		} else {
			flo = 1.5f;
		}
		Vector3 BaoJi = new Vector3 (flo,flo,flo);
		Tweener scale =text.GetComponent<Text> ().rectTransform.DOScale (BaoJi, 0.2f);
		scale.onComplete = ()=>{

			float flo2=0;
			if(Player.GetInstance().Boss_ShuaXin==false){
				flo2=0.35f;
			}else{
				flo2=0.7f;
			}

			Vector3 BaoJi2 = new Vector3 (flo2,flo2,flo2);
			Tweener scale2 =text.GetComponent<Text> ().rectTransform.DOScale (BaoJi2, 0.2f);
			scale2.onComplete=()=>{

				Tweener move=text.GetComponent<Text> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2.5f, 1.2f, false);
				move.onComplete=()=>{ 
					Destroy(text);
				};			
			};


		};		
		text.GetComponent <Text>().text = harm.ToString();
	}
	//显示闪避
	public void SetHarmShanbi(){	
		// Without a panel, the dodge marker is skipped.
		if (hp_show == null){		
			return;
		}
		//以闪避创建
		Vector3 start = new Vector3(hp_show.transform.position.x, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		GameObject text = Instantiate (Shanbi, start , hp_show.transform.rotation) as GameObject;
		text.transform.localPosition = new Vector3(start.x, start.y , start.z);
		text.transform.SetParent(hp_show.transform);
		text.transform.localScale = Vector3.zero;
		float flo=0;
		if (Player.GetInstance().Boss_ShuaXin == false) {
			flo = 0.25f;
		} else {
			flo = 0.5f;
		}
		Vector3 BaoJi = new Vector3 (flo,flo,flo);
		// The dodge prefab is animated through its Image, not Text, and shows no number.
		Tweener scale =text.GetComponent<Image> ().rectTransform.DOScale (BaoJi, 0.2f);
		scale.onComplete = ()=>{

			float flo2=0;
			if(Player.GetInstance().Boss_ShuaXin==false){
				flo2=0.15f;
			}else{
				flo2=0.3f;
			}				
			Vector3 BaoJi2 = new Vector3 (flo2,flo2,flo2);
			Tweener scale2 =text.GetComponent<Image> ().rectTransform.DOScale (BaoJi2, 0.2f);
			scale2.onComplete=()=>{

				Tweener move=text.GetComponent<Image> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2.5f, 1.2f, false);
				move.onComplete=()=>{ 
					Destroy(text);
				};	
			};


		};	
	}

	//技能伤害文字
	public void SetSkillHarm(int harm){
		//以伤害创建数字
		Vector3 start = new Vector3(hp_show.transform.position.x, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		GameObject text = Instantiate (mtext, start , hp_show.transform.rotation) as GameObject;
		// Skill popups have a single scale step to 0.25 (0.5 when Boss_ShuaXin) over 0.2 s, then
		// rise to 2 above the panel in 1 s.
		text.transform.localPosition = start;
		text.transform.localScale = Vector3.zero;
		float flo=0;
		if(Player.GetInstance().Boss_ShuaXin==false){
			flo=0.25f;
		}else{
			flo=0.5f;
		}
		Vector3 initS = new Vector3 (flo, flo, flo);
		Tweener scale =text.GetComponent<Text> ().rectTransform.DOScale (initS, 0.2f);
		text.transform.SetParent(hp_show.transform);
		scale.onComplete = ()=>{
			Tweener move=text.GetComponent<Text> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2, 1f, false);
			move.onComplete=()=>{ Destroy(text);};		
		};	
		text.GetComponent <Text>().text = harm.ToString();
	}

	//技能暴击
	public void SetSkillBaoji(int harm){
		//以伤害创建数字
		Vector3 start = new Vector3(hp_show.transform.position.x, hp_show.transform.position.y + 1, hp_show.transform.position.z);
		// Identical to SetSkillHarm except that it clones the crit prefab.
		GameObject text = Instantiate (baoji, start , hp_show.transform.rotation) as GameObject;
		text.transform.localPosition = start;
		text.transform.localScale = Vector3.zero;
		float flo=0;
		if(Player.GetInstance().Boss_ShuaXin==false){
			flo=0.25f;
		}else{
			flo=0.5f;
		}
		Vector3 initS = new Vector3 (flo, flo, flo);

		Tweener scale =text.GetComponent<Text> ().rectTransform.DOScale (initS, 0.2f);

		text.transform.SetParent(hp_show.transform);
		scale.onComplete = ()=>{
			Tweener move=text.GetComponent<Text> ().rectTransform.DOMoveY(hp_show.transform.position.y + 2, 1f, false);
			move.onComplete=()=>{ Destroy(text);};		
		};	
		text.GetComponent <Text>().text = harm.ToString();
	}
}
