// Stand-in for the NGUI widgets that the scripts use: plain components whose fields the callers or the host set.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled }

	public Color color = Color.white;
	public string spriteName;

	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite {}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
}

public class UICamera : MonoBehaviour {}

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}

public class UIJoystick : MonoBehaviour
{
	public bool centerOnPress = true;
	public Vector2 position;
}

public class TypewriterEffect : MonoBehaviour
{
	public int mNextChar;
	public int mOffset;
}

public static class NGUITools
{
	public static float soundVolume = 1;
}
