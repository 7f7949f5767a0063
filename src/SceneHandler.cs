/*
 * Runs the endless side-scrolling level: it keeps the camera on the diver, recycles three
 * backgrounds ahead of him, spawns random path prefabs, tracks distance and score, and shows the
 * pause and game-over screens. Each frame, Update compares the diver's x position with thresholds:
 * every 1024 units a background jumps ahead, every 670 units a new path appears 1000 units ahead,
 * and every 50 units the distance label updates. AddScore credits its points only when the popup
 * hides a second later. GameOverMenu, started from PlayerHandler, freezes the diver, saves a new
 * best distance to PlayerPrefs and then asks AdsManager for an interstitial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneHandler : MonoBehaviour {

	GameObject Player;
	GameObject FollowCam;

	float PreviousPos;
	float CurrPos;

	GameObject ColliderParent;
	GameObject BG1;
	GameObject BG2;
	GameObject BG3;
	GameObject CurrBG;

	/// <summary>
	/// The x position where the next recycled background goes.
	/// </summary>
	float NextPos;
	float BgWidth = 1024;
	/// <summary>
	/// The x position the diver must reach before CurrBG is moved. It starts at 1050 and grows by
	/// BgWidth with each move.
	/// </summary>
	float DistanceCover = 1050;

	GameObject PathParent;
	// One generator for the whole run, so path, height and angle draws are independent.
	System.Random rs = new System.Random();
	/// <summary>
	/// Resource names that GeneratePath loads; each must be a prefab that Resources.Load can find.
	/// </summary>
	List <string> PathNameList = new List<string>{ "CrossRotation",
		"LeftToRight",
		"MoveDownUp",
		"MoveUpDown",
		"RightToLeft",
		"Rotate180Bottom",
		"Rotate360",
		"RotateAt180Top",
		"ScalePath",
		"SemiRotation",
		"SimplePath",
		"tresure_Parent",
		"UpDown"};

	GameObject CurrScoreObj;
	GameObject DistLabl;
	public GameObject AddScoreObj;
	int CurrScore;
	int ScorePerBox = 10;
	public GameObject GameOver;

	/// <summary>
	/// The diver's x position at the last distance-label update, used to measure each 50-unit step.
	/// </summary>
	float coverdDistance;
	/// <summary>
	/// The best distance in metres (units divided by 50), stored under the PlayerHighScore key.
	/// </summary>
	int MaxDistanceCovered;
	public GameObject MaxDistanceLbl;

	FishHandler fishHndlr;
	public GameObject PauseBtn;
	public GameObject PausePanel;

	public GameObject Frame1;
	public GameObject Frame2;
	public GameObject Frame3;
	/// <summary>
	/// Seconds each background frame stays active in PlayBackGroundAnim.
	/// </summary>
	float FrameRate = 0.5f;
	// Use this for initialization
	void Start () {
		InitializeGameObjects();
		CurrBG = BG1;
		// For example, BG1 at x 0 gives a NextPos of 3072, three widths ahead.
		NextPos = BG1.transform.localPosition.x+(BgWidth*3);
		GameOver.SetActive(false);
		CurrScore=0;
		// Path spawning measures travel from the diver's starting x position.
		PreviousPos = Player.transform.localPosition.x;
		GeneratePath ();
		coverdDistance = 0;
		// MaxDistanceCovered is still 0 here, so a missing key yields 0.
		MaxDistanceCovered = PlayerPrefs.GetInt("PlayerHighScore",MaxDistanceCovered);
		CurrScoreObj.GetComponent<UILabel>().text = " "+CurrScore;
		fishHndlr =this.gameObject.GetComponent<FishHandler>();
		FishGenerator();
		// A new three-frame cycle starts every 1.5 s; its two 0.5 s waits total 1 s, so Frame3
		// stays on about 0.5 s before Frame1 returns.
		InvokeRepeating ("PlayBackGroundAnimation",0.5f,1.5f);
	}

	void InitializeGameObjects()
	{
		FollowCam= GameObject.Find ("Camera");
		Player = GameObject.Find("SeaDiver");
		ColliderParent = GameObject.Find("Colliders");
		BG1 = GameObject.Find("BackGround1");
		BG2 = GameObject.Find("BackGround2");
		BG3 = GameObject.Find("BackGround3");
		DistLabl = GameObject.Find("CurrDistance");
		CurrScoreObj = GameObject.Find ("CurrScore");
		PathParent =  GameObject.Find("PathObjects");
	}

	/// <summary>
	/// The points are added only in DeActiveScoreAnim one second later. Each call schedules its own
	/// Invoke, so two quick pickups still credit 10 each.
	/// </summary>
	public void AddScore()
	{
		AddScoreObj.SetActive(true);
		AddScoreObj.GetComponent<UILabel>().text = " + "+ScorePerBox;
		AddScoreObj.animation.Play ();
		Invoke("DeActiveScoreAnim",1f);
	}

	void DeActiveScoreAnim()
	{
		AddScoreObj.SetActive(false);
		CurrScore+= ScorePerBox;
		CurrScoreObj.GetComponent<UILabel>().text = " "+CurrScore;
	}

	// Update is called once per frame
	void Update () {
		// Once the camera's local x reaches -0.5, it follows the diver's world x with y and z held
		// at 0.
		if(FollowCam.transform.localPosition.x>=-0.5f)
		{
			FollowCam.transform.position = new Vector3(Player.transform.position.x,0,0);
		}

		// For example, at x 1050 CurrBG moves and the threshold becomes 2074; at most one
		// background moves per frame.
		if(Player.transform.localPosition.x>= DistanceCover)
		{
			DistanceCover+= BgWidth;
			MoveBackGroundToNextPosition(CurrBG);
		}

		CurrPos = Player.transform.localPosition.x;
		float DistCovered = CurrPos - PreviousPos;
		// Each spawn lands 1000 units past the diver, so paths appear ahead of him before he
		// reaches them.
		if(DistCovered>=670)
		{
			PreviousPos = CurrPos;
			GeneratePath ();
		}

		float DistCounter = CurrPos - coverdDistance;
		if(DistCounter>=50)
		{
			coverdDistance = CurrPos;
			// The cast applies before the division: 1234.7 becomes 1234, and 1234/50 gives 24 m.
			int CurrDistance = (int)coverdDistance/50;
			DistLabl.GetComponent<UILabel>().text = "Distance Cover : "+CurrDistance + " m ";
		}
	}


	void GeneratePath()
	{
		// The upper bound is exclusive, so any of the 13 names can be picked.
		int index = rs.Next(0,PathNameList.Count);

		GameObject Path = Instantiate(Resources.Load (PathNameList[index])) as GameObject;
		Path.transform.parent = PathParent.transform;
		// The y offset from yPos ranges from -50 to 49.
		Path.transform.localPosition = new Vector3 (CurrPos+1000,yPos(),0);
		Path.transform.localScale= new Vector3 (1,1,1);
		Path.transform.localEulerAngles = new Vector3 (0,0,0);
	}

	float RandomAngle()
	{
		// Whole degrees from -15 to 14, since the upper bound is exclusive.
		return rs.Next(-15,15);
	}

	float yPos()
	{
		return rs.Next(-50,50);
	}

	void MoveBackGroundToNextPosition(GameObject bg)
	{
		bg.transform.localPosition = new Vector3(NextPos,0,100);
		// The next background goes one width past the one just placed.
		NextPos = bg.transform.localPosition.x + BgWidth;

		// Cycling BG1→BG2→BG3→BG1 moves each background in turn, once every three moves.
		if(bg==BG1)
		{
			CurrBG = BG2;
		}else if(bg==BG2)
		{
			CurrBG = BG3;
		}else if(bg==BG3)
		{
			CurrBG = BG1;
		}
		// The collider group is moved to 350 units ahead of the diver.
		ColliderParent.transform.localPosition = new Vector3 (CurrPos+350,0,0);
	}

	public IEnumerator GameOverMenu()
	{
		// Making the body kinematic stops physics from moving the diver.
		Player.GetComponent<Rigidbody>().isKinematic=true;
		Player.GetComponent<UISpriteAnimation>().enabled = false;

		CurrScoreObj.GetComponent<UILabel>().text = "Score : "+CurrScore;
		CurrScoreObj.animation.Play ("CurrScoreAnim");
		DistLabl.animation.Play ("HighScoreAnim");
		PauseBtn.SetActive(false);

		// Runs alongside this coroutine; the game-over panel appears after a one-second wait.
		StartCoroutine(CheckMaxDistance());
		yield return new WaitForSeconds(1);
		GameOver.SetActive(true);
		// Locates the ads object by its instantiated name.
		GameObject Adds = GameObject.Find ("AdsManager(Clone)");
		Adds.GetComponent<AddsManager>().ShowCBInterstial();
	}

	IEnumerator CheckMaxDistance()
	{
		// Uses the same formula as Update, so the value matches the last distance shown.
		int CurrDistance = (int)coverdDistance/50;
		MaxDistanceLbl.SetActive(true);
		// Only a strictly greater distance is saved and animated; a tie just shows the stored
		// best.
		if(CurrDistance>MaxDistanceCovered)
		{
			MaxDistanceCovered = CurrDistance;
			MaxDistanceLbl.GetComponent<UILabel>().text =  "Max Distance : "+MaxDistanceCovered + " m";
			PlayerPrefs.SetInt("PlayerHighScore",MaxDistanceCovered);
			yield return new WaitForSeconds(1);
			MaxDistanceLbl.animation.Play ("MaxDistAnim");
		}else{
			MaxDistanceLbl.GetComponent<UILabel>().text =  "Max Distance : "+MaxDistanceCovered + " m";
		}
	}

	/// <summary>
	/// Time.timeScale 0 freezes time-scaled motion and WaitForSeconds coroutines, and 1 restores
	/// them; other button names are ignored.
	/// </summary>
	void ClickedBtn(GameObject clkbtn)
	{
		switch(clkbtn.name)
		{
		case "PauseBtn":
			PauseBtn.SetActive(false);
			PausePanel.SetActive(true);
			Time.timeScale=0;
			break;
		case "ResumeBtn":
			PauseBtn.SetActive(true);
			PausePanel.SetActive(false);
			Time.timeScale=1;
			break;
		}
	}

	void FishGenerator()
	{
		// The first fish comes immediately, then one every 5 seconds.
		InvokeRepeating ("CallFishGeneratorFunction",0,5);
	}

	void CallFishGeneratorFunction()
	{
		fishHndlr.GenerateFish ();
	}

	void PlayBackGroundAnimation()
	{
		StartCoroutine (PlayBackGroundAnim());
	}

	/// <summary>
	/// Leaves Frame3 active until the next InvokeRepeating cycle switches back to Frame1.
	/// </summary>
	IEnumerator PlayBackGroundAnim()
	{
		FrameActiveStatus (true,false,false);
		yield return new WaitForSeconds (FrameRate);
		FrameActiveStatus (false,true,false);
		yield return new WaitForSeconds (FrameRate);
		FrameActiveStatus (false,false,true);
	}

	void FrameActiveStatus(bool fram1,bool fram2,bool fram3)
	{
		Frame1.SetActive (fram1);
		Frame2.SetActive (fram2);
		Frame3.SetActive (fram3);
	}
}
