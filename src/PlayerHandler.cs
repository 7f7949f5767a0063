/*
 * Drives the diver's movement and health. Button presses replace the body's constant force with a
 * rightward, leftward or diagonal upward push. TriggerHandler calls CancelVerticalForce when the
 * diver touches Upper and starts PlayerLife on hits. Each PlayerLife call removes 25 health and
 * redraws the four health icons, and the hit that brings health to zero starts the scene's
 * game-over coroutine.
 */
using UnityEngine;
using System.Collections;

public class PlayerHandler : MonoBehaviour {

	float UpwardForce=100;
	float LeftRightForce=30;
	float CurrHealth;
	float MaxHealth=100;
	int DamagePercentage = 25;

	SceneHandler scenehandler;
	// Use this for initialization
	void Start () {
		scenehandler = GameObject.Find("SceneController").GetComponent<SceneHandler>();
		// Sets gravity for every rigidbody in the scene, not just this one, to a weaker pull than
		// Unity's default of -9.81.
		Physics.gravity = new Vector3(0,-4.5f,0);
		CurrHealth = MaxHealth;
		// All four icons start green, matching 100 health at 25 per hit.
		GreenSprite (4);
	}

	public void AddUpwardForce()
	{
		// Replaces any current force rather than adding to it; the upward push also drifts right,
		// giving (30, 100, 0).
		this.constantForce.force = new Vector3(LeftRightForce,UpwardForce,0);
	}
	
	public void CancelVerticalForce()
	{
		this.constantForce.force = new Vector3(0,0,0);
	}

	/// <summary>
	/// A null button, or any button not named RightBtn or LeftBtn, falls through to the upward
	/// push.
	/// </summary>
	public void AddForceToPlayer(GameObject BtnTouched)
	{
		if(BtnTouched!=null)
		{
			if(BtnTouched.name=="RightBtn")
			{
				this.constantForce.force = new Vector3(LeftRightForce,0,0);
			}else if(BtnTouched.name=="LeftBtn")
			{
				this.constantForce.force = new Vector3(-LeftRightForce,0,0);
			}else{
				AddUpwardForce();
			}
		}else{
			AddUpwardForce();
		}
	}

	public IEnumerator PlayerLife()
	{
		yield return new WaitForSeconds(0);	
		CurrHealth -= DamagePercentage;
		// Truncated icon count: 100→4, 75→3, 0→0, and -25→-1, which leaves the green loop empty so
		// all four turn gray.
		int NoOfgreensprites = (int)(CurrHealth/DamagePercentage);
		GreenSprite(NoOfgreensprites);
		// Only the hit that brings health to zero starts the game-over coroutine.
		if(CurrHealth<=0 && CurrHealth+DamagePercentage>0)
		{
			StartCoroutine(scenehandler.GameOverMenu());
		}
	}

	/// <summary>
	/// Finds icons by the names Sprites_1 to Sprites_4. The first greensprites turn green and the
	/// rest gray; for example, 2 turns 1–2 green, NoOfSprtsToChange ends at 3, and 3–4 turn gray.
	/// </summary>
	void GreenSprite(int greensprites)
	{
		int NoOfSprtsToChange=1;
		for(int SpritesToTurnGreen=1;SpritesToTurnGreen<=greensprites;SpritesToTurnGreen++)
		{
			GameObject.Find("Sprites_"+SpritesToTurnGreen).GetComponent<UISprite>().spriteName="power_bullet";
			NoOfSprtsToChange++;
		}
		for(int SpritestoTurnGray=NoOfSprtsToChange;SpritestoTurnGray<=4;SpritestoTurnGray++)
		{
			GameObject.Find("Sprites_"+SpritestoTurnGray).GetComponent<UISprite>().spriteName="power_down_bullet";
		}
	}
}
