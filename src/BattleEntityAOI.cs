/*
 * Keeps a per-entity list of opposing entities within a radius, and picks the nearest of them.
 * Scanning rebuilds the list from BattleManager.getEnemies, but only while Enable is true.
 * getNearest rescans, sorts with a distance comparer built in Start, and returns the first entry,
 * or null when none is in range. Host must be assigned before Start runs, because Start reads the
 * host's transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 每个角色的AOI, 以自身位置为中心寻找视距内的敌人
/// </summary>
public class BattleEntityAOI : MonoBehaviour {

    private bool enable = false;
	private BattleEntity	ent;
	private Transform 		entTransform;

	private ArrayList 		aoiList = new ArrayList();
	
	private BattleEntityCompareByDist	comparer;
	
	// AI思考频率
	public float thinkingTime = 2f;
	
	// 视距半径
	public  float radius = 20f;

	void Start () {
		entTransform = ent.transform;
		comparer = new BattleEntityCompareByDist(entTransform);
	}
	
	public void Scanning(){
        if (!enable) { return; }
		aoiList.Clear();
        ArrayList enemies = BattleManager.GetInstance().getEnemies(ent);
        for (int i = 0; i < enemies.Count; i++)
        {
            GameObject enemyObject = enemies[i] as GameObject;
			// Strict less-than, so an enemy exactly radius units away is left out; the distance is
			// full 3D, height included.
			if(Vector3.Distance(entTransform.position,enemyObject.transform.position) < radius)
            {
				AddEntity(enemies[i]);
			}
		}
	}
	
    public void AddEntity(object obj)
    {
        aoiList.Add(obj);
    }

    public void RemoveEntity(object obj)
    {
        aoiList.Remove(obj);
    }
	
	public ArrayList getAll(){
		return null;
	}

    public object getNearest()
    {
		Scanning();
		if(aoiList.Count < 1){
			return null;
		}
		aoiList.Sort(comparer);
		return aoiList[0];
	}

    public ArrayList GetAOIList() { return aoiList; }

    public bool Enable { get { return enable; } set { enable = value; } }
    public BattleEntity Host { set { ent = value; } }
}
