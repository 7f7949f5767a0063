// Plays Unity's part for the sea-diver scene: lays it out, runs its frames and sends it the
// player's touches and the collisions Unity's physics would report, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Printed in place of the state line whenever Run returns false, so it lists every command
	/// form Run accepts.
	/// </summary>
	const string Usage = "usage: press RightBtn|LeftBtn|UpBtn | release | click PauseBtn|ResumeBtn | hit NAME [TAG] | touch NAME [TAG] SECONDS | pass | wait SECONDS";
	/// <summary>
	/// Set by LayOut; Run, Show and the tests read it, so LayOut must run before any of them.
	/// </summary>
	static SceneHandler scene;

	/// <summary>
	/// The GameObject constructor adds the object to the engine's flat scene list, so the object
	/// exists in the scene at once; a null parent leaves it at the root.
	/// </summary>
	static GameObject Make(string name, Transform parent = null)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		return obj;
	}

	static GameObject Label(string name)
	{
		GameObject label = Make(name);
		label.AddComponent<UILabel>();
		label.AddComponent<Animation>();
		return label;
	}

	/// <summary>
	/// Lays out the scene, in place of any earlier one, as Unity's scene file would hold it.
	/// </summary>
	public static void LayOut()
	{
		// Empties the scene list and pending routines and resets the clock and timeScale, so
		// calling LayOut again, as each test does, starts from nothing.
		Engine.Clear();
		foreach(string name in "Camera PathObjects RightBtn LeftBtn UpBtn".Split(' '))
		{
			Make(name);
		}
		for(int i=1;i<=3;i++)
		{
			// Places the three backgrounds side by side at x 0, 1024 and 2048, all at z 100.
			Make("BackGround"+i).transform.localPosition = new Vector3((i-1)*1024,0,100);
			// Sprites_1 to Sprites_4 are the four slots Show reads as health.
			Make("Sprites_"+i).AddComponent<UISprite>();
		}
		Make("Sprites_4").AddComponent<UISprite>();
		Transform colliders = Make("Colliders").transform;
		Make("Upper", colliders);
		Make("Bottom", colliders);
		Make("DestroyPaths", colliders).AddComponent<TriggerHandler>();
		Label("CurrDistance");
		Label("CurrScore");

		GameObject diver = Make("SeaDiver");
		diver.AddComponent<PlayerHandler>();
		diver.AddComponent<TriggerHandler>();
		diver.AddComponent<Rigidbody>();
		diver.AddComponent<ConstantForce>();
		diver.AddComponent<UISprite>();
		diver.AddComponent<UISpriteAnimation>();
		Make("AdsManager(Clone)").AddComponent<AddsManager>();

		GameObject controller = Make("SceneController");
		scene = controller.AddComponent<SceneHandler>();
		controller.AddComponent<FishHandler>();
		scene.PauseBtn = Make("PauseBtn");
		scene.PausePanel = Make("PausePanel");
		Make("ResumeBtn", scene.PausePanel.transform);
		scene.GameOver = Make("GameOver");
		scene.AddScoreObj = Label("AddScore");
		scene.MaxDistanceLbl = Label("MaxDistanceLbl");
		scene.Frame1 = Make("Frame1");
		scene.Frame2 = Make("Frame2");
		scene.Frame3 = Make("Frame3");
		// Hidden from the start; GameObject.Find skips inactive objects, so commands and tests
		// cannot find these until something activates them.
		scene.PausePanel.SetActive(false);
		scene.AddScoreObj.SetActive(false);
		scene.MaxDistanceLbl.SetActive(false);
	}

	static void Wait(float seconds)
	{
		// 30 frames per second, matching Engine's deltaTime: 0.5 s rounds to 15 frames, while 0.01
		// s rounds to 0 and runs nothing.
		for(int i=0;i<Math.Round(seconds*30);i++)
		{
			Engine.Frame();
		}
	}

	// The object the diver meets: the scene's own, else a new one with that tag.
	static Collision Other(string name, string tag)
	{
		return new Collision { gameObject = GameObject.Find(name) ?? new GameObject(name) { tag = tag ?? "Untagged" } };
	}

	/// <summary>
	/// Runs one command; false when it is not one.
	/// </summary>
	public static bool Run(string command)
	{
		// Extra spaces are dropped; a blank line leaves w empty, FirstOrDefault gives null, no
		// case matches and Run returns false.
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject diver = GameObject.Find("SeaDiver");
		float seconds = 0;
		// timed is true when the last word parses as a dot-decimal number, which then sits in
		// seconds; "touch Bottom 0.6" gives 0.6.
		bool timed = w.Length>1 && float.TryParse(w[w.Length-1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		switch(w.FirstOrDefault())
		{
		case "press" when w.Length==2:
			// The button is the active object with that name, or null when there is none.
			diver.GetComponent<PlayerHandler>().AddForceToPlayer(GameObject.Find(w[1]));
			return true;
		case "release":
			diver.GetComponent<PlayerHandler>().CancelVerticalForce();
			return true;
		case "click" when w.Length==2:
			// A hidden button takes no click.
			GameObject button = GameObject.Find(w[1]);
			if(button!=null)
			{
				scene.gameObject.SendMessage("ClickedBtn", button);
			}
			return true;
		case "hit" when w.Length>1:
			diver.SendMessage("OnCollisionEnter", Other(w[1], w.Length>2 ? w[2] : null));
			Engine.Frame();
			return true;
		// With three words the middle word is the name and the tag defaults; only "touch NAME TAG
		// SECONDS" has four words, so w[2] is a tag only then.
		case "touch" when timed && w.Length>2:
			Collision coll = Other(w[1], w.Length>3 ? w[2] : null);
			// One OnCollisionStay per frame, then one OnCollisionExit: 0.6 s sends 18 Stay
			// messages.
			for(int i=0;i<Math.Round(seconds*30);i++)
			{
				diver.SendMessage("OnCollisionStay", coll);
				Engine.Frame();
			}
			diver.SendMessage("OnCollisionExit", coll);
			return true;
		case "pass":
			// The oldest path group leaves through a "Path" inside it.
			Transform paths = GameObject.Find("PathObjects").transform;
			if(paths.childCount>0)
			{
				// GetChild(0) is the earliest remaining child in scene-list order.
				GameObject path = Make("Path", paths.GetChild(0));
				GameObject.Find("DestroyPaths").SendMessage("OnCollisionExit", new Collision { gameObject = path });
			}
			return true;
		case "wait" when timed:
			Wait(seconds);
			return true;
		}
		return false;
	}

	static string Text(GameObject label)
	{
		// A hidden label shows as "-", a visible one as its text in quotes.
		return label.activeInHierarchy ? "\""+label.GetComponent<UILabel>().text+"\"" : "-";
	}

	/// <summary>
	/// One line of what the player sees.
	/// </summary>
	static string Show()
	{
		Vector3 at = GameObject.Find("SeaDiver").transform.position;
		// A slot counts as green only while its sprite is "power_bullet"; any other name, null
		// included, is gray.
		string health = string.Join(" ", Enumerable.Range(1,4).Select(i => GameObject.Find("Sprites_"+i).GetComponent<UISprite>().spriteName=="power_bullet" ? "green" : "gray"));
		// The first active frame among the three, or "-" when none is.
		GameObject frame = new[] { scene.Frame1, scene.Frame2, scene.Frame3 }.FirstOrDefault(f => f.activeSelf);
		return string.Format(CultureInfo.InvariantCulture, "x {0:0.0} y {1:0.0} | health {2} | score {3} | {4} | {5} | paths {6} fish {7} | {8} | paused {9} | game over {10}",
			at.x, at.y, health, Text(GameObject.Find("CurrScore")), Text(GameObject.Find("CurrDistance")), Text(scene.MaxDistanceLbl),
			GameObject.Find("PathObjects").transform.childCount, scene.transform.childCount, frame==null ? "-" : frame.name,
			Time.timeScale==0 ? "yes" : "no", scene.GameOver.activeSelf ? "yes" : "no");
	}

	static void Main()
	{
		LayOut();
		// One frame first, so every component's Start runs before the first command.
		Engine.Frame();
		string line;
		while((line = Console.ReadLine())!=null)
		{
			// Reads commands until end of input, answering each with the state line or the usage
			// text.
			Console.WriteLine(Run(line) ? Show() : Usage);
		}
	}
}
