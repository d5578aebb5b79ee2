using UnityEngine;

public static class GUIUtils
{
	/// <summary>
	/// The screen size the GUI layout was drawn for.
	/// </summary>
	const float layoutWidth = 800f, layoutHeight = 480f;

	/// <summary>
	/// Returns the GUITexture of the object with this name, or null when there is no such object,
	/// after scaling its pixelInset from the layout's screen size to the current Screen.
	/// </summary>
	public static GUITexture FindAndFit (string name)
	{
		GameObject found = GameObject.Find (name);
		if (found == null)
			return null;
		GUITexture texture = found.guiTexture;
		Rect inset = texture.pixelInset;
		float scaleX = Screen.width / layoutWidth, scaleY = Screen.height / layoutHeight;
		texture.pixelInset = new Rect (inset.x * scaleX, inset.y * scaleY, inset.width * scaleX, inset.height * scaleY);
		return texture;
	}
}
