using UnityEngine;

/// <summary>
/// A colour by hue, saturation and brightness, each 0 to 1, which interpolates along one value.
/// </summary>
public struct HSBColor
{
	public float h;			// Hue
	public float s;			// Saturation
	public float b;			// Brightness
	public float a;			// Alpha

	// The RGB colour of this hue, saturation and brightness
	public Color ToColor ()
	{
		float sector = (h * 6f) % 6f;
		int i = (int)sector;
		float f = sector - i;
		float p = b * (1 - s);
		float q = b * (1 - s * f);
		float t = b * (1 - s * (1 - f));
		switch (i)
		{
		case 0: return new Color(b, t, p, a);
		case 1: return new Color(q, b, p, a);
		case 2: return new Color(p, b, t, a);
		case 3: return new Color(p, q, b, a);
		case 4: return new Color(t, p, b, a);
		default: return new Color(b, p, q, a);
		}
	}
}
