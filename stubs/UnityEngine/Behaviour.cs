// Stand-in of UnityEngine.Behaviour: a component that can be switched off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Runtime.EnabledChanged(this);
			}
		}
	}
}
