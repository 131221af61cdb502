// Stand-in of the in-game ads plug-in: a list of house ads; displaying one prints its name when the shown ad changes.
using UnityEngine;

public enum AdFormat
{
	Text,
	Image,
	TextAndImage
}

[System.Serializable]
public class Ad
{
	public string name;
	public AdFormat format;
	public Texture image;
}

public class GameAds : MonoBehaviour
{
	// The ads on offer, set by the host.
	public Ad[] ads = new Ad[] { new Ad { name = "house ad", format = AdFormat.Text } };
	// True once started; the ads are then ready.
	public bool loaded;

	Ad shown;

	void Start()
	{
		loaded = true;
	}

	// Shows the ad at index, or a random one when index is out of range (-1); returns the index shown, -1 if none.
	public int DisplayAd(int index)
	{
		if (ads == null || ads.Length == 0)
			return -1;
		if (index < 0 || index >= ads.Length)
			index = Random.Range(0, ads.Length);
		Show(ads[index]);
		return index;
	}

	public void DisplayAd(string name)
	{
		Show(Find(name));
	}

	// Shows the named ad and hands it to callback, which draws it.
	public void DisplayAd(string name, System.Action<Ad> callback)
	{
		Ad ad = Find(name);
		Show(ad);
		if (ad != null && callback != null)
			callback(ad);
	}

	Ad Find(string name)
	{
		if (ads == null)
			return null;
		foreach (Ad ad in ads)
		{
			if (ad != null && ad.name == name)
				return ad;
		}
		return null;
	}

	void Show(Ad ad)
	{
		if (ad == null || ad == shown)
			return;
		shown = ad;
		Debug.Log("[ads] game ad " + ad.name);
	}
}
