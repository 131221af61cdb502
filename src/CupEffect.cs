/*
 * Switches particle effects on and off for the shop preview cup and the in-game cups. Change looks
 * up the item name in itemNames, sets have and puts the matching texture on the shop particles.
 * Both OnPlay overloads and ShopOn use have, so nothing emits until Change has found a match.
 */
using UnityEngine;

public class CupEffect : MonoBehaviour {
	public string usingCup;
    private bool show = false;
    /// <summary>
    /// Becomes true only when Change finds its name in itemNames.
    /// </summary>
    private bool have;
	void Start () {
	
	}


    public void OnPlay(int index, bool use)
    {
        // Without a matching item, the cup's emission is forced off whatever use says.
        if (!have)
        {
            cups[index].enableEmission = false;
            return;
        }


        cups[index].enableEmission = use;
		Debug.Log(index+" Cup "+use);
    }

    public void OnPlay(ParticleSystem particle, bool use)
    {
        if (!have)
        {
            particle.enableEmission = false;
            return;
        }
        particle.enableEmission = use;

    }

    public void ShopOn()
    {
        show = true;
        cupShop.enableEmission = have;
    }
    public void ShopOff()
    {
        show = false;
        cupShop.enableEmission = false;
    }
    /// <summary>
    /// itemNames and textures are parallel arrays. If a name appears twice, the last match sets the
    /// texture.
    /// </summary>
    public void Change(string _name)
    {
        have = false;
        for (int i = 0; i < itemNames.Length; i++)
        {
            if (itemNames[i] == _name)
            {
                have = true;
                        // This writes to sharedMaterial, so every renderer using that material
                        // gets the new texture.
                        cupShop.renderer.sharedMaterial.mainTexture = textures[i];
            }
        }
        // The shop emission is updated only while the shop is open; otherwise ShopOn applies it
        // later.
        if (show)
        {
            cupShop.enableEmission = have;
        }
    }

    public string[] itemNames;
    public Texture[] textures;
    public ParticleSystem cupShop;
    public ParticleSystem[] cups;
}
