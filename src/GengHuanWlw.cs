/*
 * Steps the browsed hero ID right or left through 1001–1005, wrapping at both ends (1005 → 1001,
 * 1001 → 1005), and redraws the hero panel; both buttons do nothing until Xinshou2 is set.
 */
using UnityEngine;

public class GengHuanWlw : MonoBehaviour {
	public UpDataWLW wlw;
	public void SetYou(){
		Player player = Player.GetInstance();
		if(!player.Xinshou2){
			return;
		}
		if(player.GengHuanID == 1005){
			player.GengHuanID = 1001;
		}
		else{
			player.GengHuanID++;
		}
		wlw.InitWLWData(player.GengHuanID);
	}
	public void SetZhuo(){
		Player player = Player.GetInstance();
		if(!player.Xinshou2){
			return;
		}
		if(player.GengHuanID == 1001){
			player.GengHuanID = 1005;
		}
		else{
			player.GengHuanID--;
		}
		wlw.InitWLWData(player.GengHuanID);
	}
}
