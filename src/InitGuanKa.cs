/*
 * Builds the level list under gen at startup from Player's first 99 guanka entries, choosing a
 * prefab for each: tongguan for cleared levels, dangqian for unlocked uncleared ones and suo for
 * locked ones. Each instance is stacked downward, labelled with its ID and given its ID and lock
 * state on its GuanKaButton. It also shows _object_xinshou only when Player.Xinshou is false, and
 * sets bar toward the last unlocked uncleared entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitGuanKa : MonoBehaviour 
{

	public GameObject dangqian;
	public GameObject tongguan;
	public GameObject suo;
	public GameObject gen;
	private float positionY;
	private float InfoY;
	public GameObject _object_xinshou;
	public Scrollbar bar;
	void Start()
	{
		Player player = Player.GetInstance ();
		if(!player.Xinshou)
		{
			_object_xinshou.SetActive(true);
		}
		else
		{
			_object_xinshou.SetActive(false);
		}
		// The first row sits 80 units below this, at 5857, and each later row 119.8 lower, so
		// entry 98 lands at 5857 - 98 * 119.8 = -5883.4.
		InfoY = 5937f;
		int last = 0;
		for(int i=0;i<99;i++)
		{

			// The first entry ignores suo and is always treated as unlocked.
			if(i==0)
			{
				InfoY-=80;
				if(player.guanka[i].tongguan)
				{
					GameObject temp;
					temp = Instantiate(tongguan,gen.transform.position,gen.transform.rotation) as GameObject;
					
					temp.transform.SetParent(gen.transform);
					temp.transform.localScale = Vector3.one;
					temp.transform.localPosition = new Vector3(-20,InfoY,0);
					temp.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[i].ID.ToString();
					GuanKaButton button = temp.GetComponent<GuanKaButton>();
					button.SetOR(true);
					button.SetID(player.guanka[i].ID);
				}
				else
				{
					GameObject temp;
					temp = Instantiate(dangqian,gen.transform.position,gen.transform.rotation) as GameObject;
					
					temp.transform.SetParent(gen.transform);
					temp.transform.localScale = Vector3.one;
					temp.transform.localPosition = new Vector3(-20,InfoY,0);
					temp.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[i].ID.ToString();
					GuanKaButton button = temp.GetComponent<GuanKaButton>();
					button.SetOR(true);
					button.SetID(player.guanka[i].ID);
					// last holds the index of the latest unlocked but uncleared entry, and stays 0
					// if there is none.
					last = i;
				}
			}
			else
			{
				InfoY-=119.8f;
				if(player.guanka[i].suo)
				{
					if(player.guanka[i].tongguan)
					{
						GameObject temp;
						temp = Instantiate(tongguan,gen.transform.position,gen.transform.rotation) as GameObject;
						
						temp.transform.SetParent(gen.transform);
						temp.transform.localScale = Vector3.one;
						temp.transform.localPosition = new Vector3(-20,InfoY,0);
						temp.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[i].ID.ToString();
						GuanKaButton button = temp.GetComponent<GuanKaButton>();
						button.SetOR(true);
						button.SetID(player.guanka[i].ID);
					}
					else
					{
						GameObject temp;
						temp = Instantiate(dangqian,gen.transform.position,gen.transform.rotation) as GameObject;
						
						temp.transform.SetParent(gen.transform);
						temp.transform.localScale = Vector3.one;
						temp.transform.localPosition = new Vector3(-20,InfoY,0);
						temp.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[i].ID.ToString();
						GuanKaButton button = temp.GetComponent<GuanKaButton>();
						button.SetOR(true);
						button.SetID(player.guanka[i].ID);
						last = i;
					}

				}
				else
				{
					// Locked entries get the suo prefab and a button with or false, so their
					// clicks are ignored.
					GameObject temp;
					temp = Instantiate(suo,gen.transform.position,gen.transform.rotation) as GameObject;
					
					temp.transform.SetParent(gen.transform);
					temp.transform.localScale = Vector3.one;
					temp.transform.localPosition = new Vector3(-20,InfoY,0);
					temp.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[i].ID.ToString();
					GuanKaButton button = temp.GetComponent<GuanKaButton>();
					button.SetOR(false);
					button.SetID(player.guanka[i].ID);
				}


			}
			
		}
		// Maps last to a value from 1 at index 0 down to 0 at index 98; for example, last = 49
		// gives (98 - 49) / 98 = 0.5.
		bar.value = (98-last)/98f;
	}
	

}
