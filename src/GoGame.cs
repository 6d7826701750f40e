using UnityEngine;

public class GoGame : MonoBehaviour
{

	public void OnGame()
	{
		Player.GetInstance().SetGuankaID(Player.GetInstance().UpGuankaID);
		string name = GetGuankaName(Player.GetInstance().UpGuankaID);
		Player.GetInstance().loadingname = name;
		Application.LoadLevel("Loading"); 
	}

	private string GetGuankaName(int id)
	{
		Player player = Player.GetInstance ();
		string bigname = string.Empty;
		for(int i = 0;i<99;i++)
		{
			if(id==player.guankadate[i].id)
			{
				bigname = player.guankadate[i].guankaName;
			}
		}

		return bigname;
	}

}
