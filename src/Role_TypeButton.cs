/*
 * BuyRole opens the pack panel at index GengHuanID minus 1002, so hero 1002 uses libao[0] and IDs
 * below 1002 have no entry; SetChuZhan deploys the browsed hero and redraws the panel.
 */
using UnityEngine;
public class Role_TypeButton : MonoBehaviour {
	public UpDataWLW wlw;
	public GameObject[] libao;
	public void BuyRole(){
		Player player = Player.GetInstance();


		int i = player.GengHuanID-1002;

		libao[i].SetActive(true);
	}
	public void SetChuZhan(){
		Player player = Player.GetInstance();
		player.SetRoleID(player.GengHuanID);
		wlw.InitWLWData(player.GengHuanID);
	}

}
