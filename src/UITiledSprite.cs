using UnityEngine;

/// <summary>
/// Sprite that tiles its content.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// The type is always Tiled, whatever the inherited sliced sprite would report.
	/// </summary>
	override public Type type { get { return UISprite.Type.Tiled; } }
}
