/*
 * Starts the level held in Player.UpGuankaID by marking it current and loading the Loading scene.
 */
using UnityEngine;

public class GoGame : MonoBehaviour
{

	public void OnGame()
	{
		Player.GetInstance().SetGuankaID(Player.GetInstance().UpGuankaID);
		string guankaName = GetGuankaName(Player.GetInstance().UpGuankaID);
		Player.GetInstance().loadingname = guankaName;
		Application.LoadLevel("Loading"); 
	}

	private string GetGuankaName(int id)
	{
		Player player = Player.GetInstance ();
		string guankaName = string.Empty;
		// Scans a fixed 99 entries; the last match wins, and no match leaves the name empty.
		for(int i = 0;i<99;i++)
		{
			if(id==player.guankadate[i].id)
			{
				guankaName = player.guankadate[i].guankaName;
			}
		}

		return guankaName;
	}

}
