// Stand-in of 2D Toolkit's sprite: the shown frame is an index into the sprite names the host gives it.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	// Frame names of the sprite's atlas, set by the host; a sprite id is an index into it.
	public string[] spriteNames = new string[0];
	public int spriteId;
	public Color color = Color.white;

	// The id of the named frame, or -1 when the atlas has no such frame.
	public int GetSpriteIdByName(string name)
	{
		if (spriteNames == null)
			return -1;
		for (int i = 0; i < spriteNames.Length; i++)
		{
			if (spriteNames[i] == name)
				return i;
		}
		return -1;
	}
}
