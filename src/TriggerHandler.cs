/*
 * Shared collision script whose behaviour depends on its own object's name. On SeaDiver, treasure
 * boxes add score and are destroyed, touching Upper cancels the push, and any other hit costs
 * health; resting on Bottom or a Hurdle drains health every half second. On DestroyPaths, a Path
 * leaving it destroys its whole parent prefab.
 */
using UnityEngine;

public class TriggerHandler : MonoBehaviour {

	SceneHandler scenehandler;
	PlayerHandler playerhandler;
	// Use this for initialization
	void Start () {
		scenehandler = GameObject.Find("SceneController").GetComponent<SceneHandler>();
		playerhandler = GameObject.Find("SeaDiver").GetComponent<PlayerHandler>();
	}

	void OnCollisionEnter(Collision Coll)
	{
		if(this.gameObject.name=="SeaDiver")
		{
			if(Coll.gameObject.tag=="TresureBox")
			{
				scenehandler.AddScore();
				Destroy(Coll.gameObject);
			}
			else if(Coll.gameObject.name=="Upper")
			{
				playerhandler.CancelVerticalForce();
			}
			else{
				StartCoroutine(playerhandler.PlayerLife());
			}
		}
	}

	float CollStayTimer;
	void OnCollisionStay(Collision coll)
	{
		if(this.gameObject.name=="SeaDiver")
		{
			if(coll.gameObject.name=="Bottom" || coll.gameObject.tag=="Hurdle")
			{
				this.gameObject.GetComponent<UISprite>().spriteName="01";
				this.gameObject.GetComponent<UISpriteAnimation>().enabled=false;

				// Time adds up across OnCollisionStay calls; past 0.5 s one hit applies and the
				// timer resets, costing 25 health about every half second.
				CollStayTimer+=Time.deltaTime;
				if(CollStayTimer>0.5f)
				{
					CollStayTimer=0;
					StartCoroutine(playerhandler.PlayerLife());
				}
			}
		}
	}

	void OnCollisionExit(Collision Coll)
	{
		if(this.gameObject.name=="DestroyPaths")
		{
			if(Coll.gameObject.name=="Path")
			{
				// Destroys the parent so the whole spawned path goes, not just the child named
				// Path.
				Destroy(Coll.gameObject.transform.parent.gameObject);
			}
		}
		if(this.gameObject.name=="SeaDiver")
		{
			if(Coll.gameObject.name=="Bottom" || Coll.gameObject.name=="Path")
			{
				// Resetting here makes a fresh contact wait the full half second again.
				CollStayTimer=0;
				this.gameObject.GetComponent<UISpriteAnimation>().enabled=true;
			}
		}
	}
}
