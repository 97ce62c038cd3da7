// Stand-in for NGUI, the UI kit: its widgets only hold what the game sets on them; nothing is drawn,
// tweened or heard.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public float fillAmount = 1f, alpha = 1f;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

// A tween restarted from its beginning and playing forward.
public class UITweener : MonoBehaviour {
	public float tweenFactor;

	public void ResetToBeginning() {
		tweenFactor = 0f;
	}

	public void PlayForward() {
		enabled = true;
	}
}

public class TweenAlpha : UITweener {
}

public class TweenPosition : UITweener {
}

public static class NGUITools {
	public static float soundVolume = 1f;
}
