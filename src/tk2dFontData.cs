using UnityEngine;

/// <summary>
/// Without this attribute Unity would not save the chars array with the font data.
/// </summary>
[System.Serializable]
public class tk2dFontChar {
	public Vector3 p0, p1;			// bottom left, top right in local space
	public Vector3 uv0, uv1;		// POSITION in texture! currently not normalized! because we only have one texture
	public Vector2[] gradientUv;	// v0 - v3, as above
	public float advance;			// character advance
}

[System.Serializable]
public class tk2dFontKerning {
	/// <summary>
	/// Character codes of the pair this entry adjusts.
	/// </summary>
	public int c0, c1;
	public float amount;
}

[AddComponentMenu("2D Toolkit/Backend/tk2dFontData")]
public class tk2dFontData : MonoBehaviour {
	public float lineHeight; // from BMFont
	public tk2dFontChar[] chars; // array of all characters
	public tk2dFontKerning[] kerning; // array of kerning data
	public float largestWidth; // in local space

	// Either material or texture must be specified. Material will take precedence over texture.
	// Upon changing the texture, the material reference to the fonts must be purged (font.material = null)
	// Then editor().InitDataStore() will be able to set the material up.
	public Material material;

	// If in editor, will assume this texture is defaultMaterial.mainTexture
	// In player, will keep this ref around
	public Texture2D gradientTexture;

	public bool textureGradients; // true if the texture has gradients
	/// <summary>
	/// Default 1 means a single gradient. It is read together with textureGradients.
	/// </summary>
	public int gradientCount = 1; // number of gradients
}
