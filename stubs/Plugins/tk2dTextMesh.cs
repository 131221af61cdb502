// Stand-in of 2D Toolkit's text mesh: the text and tint of a label; Commit makes the text the shown one.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	// The text the mesh shows, as of the last Commit.
	public string committedText = "";

	public void Commit()
	{
		committedText = text;
	}
}
