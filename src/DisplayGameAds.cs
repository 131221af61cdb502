using UnityEngine;

/// <summary>
/// Example of displaying ad images
/// </summary>
[RequireComponent(typeof(GameAds))]
public class DisplayGameAds : MonoBehaviour
{
	/// <summary>
	/// Styles in which ads can be selected
	/// name: an ad is selected by name
	/// random: an random ad is chosen to display
	/// index: an ad is selected by index
	/// callback: a callback can be specifed per ad
	/// </summary>
	public enum AdStyle
	{
		name,
		random,
		index,
		callback,
	}
 
	/// <summary>
	/// The ad selection style
	/// </summary>
	public AdStyle style = AdStyle.random;
 
	/// <summary>
	/// The name of the current ad to display
	/// </summary>
	public string adName;
	/// <summary>
	/// The index of the current ad to display
	/// </summary>
	public int adIndex;
 
	/// <summary>
	/// Determines if the banner should be shown for a specific amount of time
	/// </summary>
	public bool showForTime;
 
	/// <summary>
	/// The time to show the banner, in seconds
	/// </summary>
	public float timeToShow = 5f; // 5 seconds
 
	/// <summary>
	/// Time the ad has been shown so far.
	/// </summary>
	private float currentTime;
 
	private GameAds ads;
	/// <summary>
	/// -1 lets GameAds pick a random ad the first time; the returned index then keeps the same ad.
	/// </summary>
	private int randomAd = -1;
 
	public GUISkin skin;
 
	void Start()
	{
		ads = gameObject.GetComponent<GameAds>();
	}
 
	void OnGUI()
	{
		GUI.skin = skin;
 
		if(ads.loaded)
		{
			if(showForTime)
			{
				// OnGUI runs several times a frame, so the timer counts only the repaint.
				if(Event.current.type == EventType.Repaint)
					currentTime += Time.deltaTime;
				if(currentTime >= timeToShow)
				{
					// Disabling stops OnGUI, so the ad is no longer drawn.
					enabled = false;
				}
			}
 
			switch(style)
			{
			case AdStyle.random:
				randomAd = ads.DisplayAd(randomAd);
				break;
 
			case AdStyle.name:
				ads.DisplayAd(adName);
				break;
 
			case AdStyle.index:
				ads.DisplayAd(adIndex);
				break;
 
			case AdStyle.callback:
				// The callback draws the ad itself through Display.
				ads.DisplayAd(adName, Display);
				break;
			}
		}
		else
		{
			GUI.Label(new Rect(20, 20, 400, 30), "Loading ads...");
		}
	}
 
	private void Display(Ad ad)
	{
		// Text-only ads have no image, so nothing is drawn for them.
		if(ad.format == AdFormat.Image || ad.format == AdFormat.TextAndImage)
		{
			GUI.DrawTexture(new Rect(10, 10, 256, 256), ad.image);
		}
	}
}
