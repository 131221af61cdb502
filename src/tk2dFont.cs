using UnityEngine;

[AddComponentMenu("2D Toolkit/Backend/tk2dFont")]
public class tk2dFont : MonoBehaviour {
	// required for pixel perfect rendering
	public int targetHeight = 640;
	/// <summary>
	/// Used with targetHeight for pixel-perfect rendering. The defaults assume 640 pixels at ortho
	/// size 1.
	/// </summary>
	public float targetOrthoSize = 1.0f;

	// Skip these - legacy - could be upgraded, but their use has been replaced with the sprite atlas
	public Object bmFont;
	public Material material;
	public Texture texture;
	// No longer used
	public Texture2D gradientTexture;

	public bool dupeCaps = false; // duplicate lowercase into uppsercase
    public bool flipTextureY = false;
    public bool manageMaterial = false; // whether the font manages its own material, or shares it with the editor
    /// <summary>
    /// Only meaningful when the texture holds gradients laid out in a line.
    /// </summary>
    public int gradientCount = 1; // if have a linearly laid out gradient texture, this is the number in it
	public int charPadX = 0; // amount of padding in x to add to a character. Used when a font has distance map in its underlying texture.
	
	public tk2dFontData data; // initialized in editor
}
