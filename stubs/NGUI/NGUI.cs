// Stand-in for the NGUI widgets the game uses: they only hold what the scripts set, nothing is
// drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text;
}

public class UISprite : MonoBehaviour {

	public string spriteName;
}

public class UISpriteAnimation : MonoBehaviour {
}
