using UnityEngine;

[System.Serializable]
public class ScreenHelper {
	public static Vector2 GetDesignSize (DesignSizes size) {
		// In the order of DesignSizes; Viewport is the screen itself.
		Vector2[] sizes = { new Vector2(Screen.width, Screen.height), new Vector2(1280, 800), new Vector2(1280, 720), new Vector2(1920, 1080), new Vector2(768, 1024), new Vector2(1024, 768), new Vector2(1536, 2048), new Vector2(2048, 1536) };
		Vector2 design = sizes[(int)size];
		// The ratio of screen to design size: a 1920x1200 screen against 1280x800 gives 1.5, 1.5.
		return new Vector2(Screen.width / design.x, Screen.height / design.y);
	}
	
	public static Vector2 GetDesignSizeInverse (DesignSizes size) {
		Vector2 scale = GetDesignSize(size);
		// Viewport always gives 1, 1.
		return new Vector2(1 / scale.x, 1 / scale.y);
	}
	
	public static Vector2 GetStyleDimensions (GUIStyle style, string text) {
		return style.CalcSize(new GUIContent(text));
	}
}
