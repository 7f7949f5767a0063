using UnityEngine;

public class FishHandler : MonoBehaviour {

	/// <summary>
	/// A fish is put 1000 ahead of the diver at a random height.
	/// </summary>
	public void GenerateFish()
	{
		GameObject Player = GameObject.Find("SeaDiver");
		System.Random rs = new System.Random();
		GameObject Fish = Instantiate(Resources.Load ("Fish")) as GameObject;
		Fish.transform.parent = this.transform;
		Fish.transform.localPosition = new Vector3 (Player.transform.localPosition.x+1000,rs.Next(-200,200),0);
	}
}
