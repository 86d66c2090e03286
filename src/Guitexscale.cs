/// <summary>
/// Scales a button from its design size on a page pageWidth wide to the screen width: Screen.width / ydashval
/// is its new width and Screen.width / zval its new height, so the aspect is kept.
/// </summary>
public class Guitexscale {
	public static float ydashval, zval;

	public static void buttoncalculations(float width, float height, float pageWidth, float pageHeight) {
		ydashval = pageWidth / width;
		zval = pageWidth / height;
	}
}
