// Stand-in of UnityEngine.Renderer: nothing is drawn; it keeps its material and whether it is shown.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		[System.NonSerialized] bool ownMaterial;

		/// <summary>This renderer's own copy of its shared material, made on first use as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}
}
