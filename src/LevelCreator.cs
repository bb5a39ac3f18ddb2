/*
 * Builds a level from the component's context menu by keeping a random subset of mission and final
 * pieces and deleting the rest.
 */
using UnityEngine;
using System.Collections.Generic;
public class LevelCreator:MonoBehaviour
{
	
	public List<GameObject> missionlist;
	public List<GameObject> finallist;
	public Transform startpoint;
	public int number = 4;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	[ContextMenu("CreatLevel")]
	void CreartLevel()
	{ 
		// Needs missionlist to hold more than number entries and finallist at least one. The
		// pieces removed from the lists are the ones that survive, because every piece still
		// listed is destroyed below.
		for(int i=0;i<number;i++)
		{
			missionlist.RemoveAt(Random.Range(0,missionlist.Count));
		}
		int startIndex = Random.Range(0,missionlist.Count);
		startpoint.position = missionlist[startIndex].transform.position;
		startpoint.rotation = missionlist[startIndex].transform.rotation;
		finallist.RemoveAt(Random.Range(0,finallist.Count));
		startpoint.Translate(0,2.5f,0);
		foreach(GameObject o in missionlist)
		{ 
			DestroyImmediate(o);
			
		}
		foreach(GameObject o in finallist)
		{ 
			DestroyImmediate(o);
			
		}
	}
}
