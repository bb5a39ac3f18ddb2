/*
 * Acts as a trigger pickup: when the player's ParkCube collider enters, it spawns eatEffect, plays
 * eatSound and reports to CarParkGameRule.single. In X or free mode it removes itself through its
 * parent's FreeModeRandomPoint; otherwise it disables itself.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class GuideNodeReward : MonoBehaviour
{
	public MissionNode targetMissionNode;

	public MiniMapPoint miniPoint;

	public GameObject eatEffect;

	public string eatSound = "Checkpoint";

	public string EnterSendMassage = "EnterMessage";

	public GameObject playerObj;

	/// <summary>
	/// Finds the MiniMapPoint among its children on first use when none is assigned, and caches it.
	/// </summary>
	public MiniMapPoint MiniPointInMap
	{
		get
		{
			if (miniPoint == null)
			{
				miniPoint = gameObject.transform.GetComponentInChildren<MiniMapPoint>();
			}
			return miniPoint;
		}
	}

	private void Start()
	{
		if (MiniPointInMap != null)
		{
			MiniPointInMap.enabled = false;
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		// Unity still sends trigger callbacks to disabled components, so this check stops a used
		// checkpoint from firing again.
		if (!enabled)
		{
			return;
		}
		if (other.transform.root.gameObject.tag == "Player" && other.gameObject.name == "ParkCube")
		{
			Object.Instantiate(eatEffect, transform.position, transform.rotation);
			MasterAudio.PlaySound(eatSound);
			if (ModeInfo.GetSington().IsInXMode())
			{
				// Requires the parent to carry a FreeModeRandomPoint.
				transform.parent.GetComponent<FreeModeRandomPoint>().removePoint(gameObject);
				CarParkGameRule.single.FreeModeGetRewardNode();
			}
			else if (ModeInfo.GetSington().IsInFreeMode())
			{
				transform.parent.GetComponent<FreeModeRandomPoint>().removePoint(gameObject);
				CarParkGameRule.single.FreeModeGetRewardNode();
			}
			else
			{
				CarParkGameRule.single.OnFreeModeCheckPointEnter();
				enabled = false;
			}
		}
	}
}
