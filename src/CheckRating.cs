/*
 * Drives a once-per-version rating prompt. Start reads from PlayerPrefs whether the player already
 * answered for the version in VersionNow. FadeIn shows the BG panel only while no answer is
 * stored. Each answer hides the panel, returns to the main menu and reports the choice to
 * PlaytomicManager. Answering yes or don't-ask stores the version, so a new VersionNow value
 * brings the prompt back.
 */
using UnityEngine;

public class CheckRating : MonoBehaviour 
{
	/// <summary>
	/// 0 means the prompt may still be shown and 1 means the player answered; it is loaded from
	/// PlayerPrefs in Start.
	/// </summary>
	private int m_nChooseFinished;
    /// <summary>
    /// While true, Start skips PlayerPrefs and this stays at its default 0, so FadeIn always shows
    /// the panel.
    /// </summary>
    private bool isDebug = false;
    public string VersionNow;
    private Vector3 posTemp;
    public Vector3 posActive;
    public GameObject BG;
	void Start () 
	{
        posTemp = gameObject.transform.position;
        // Keeps the y value set in the inspector and takes x and z from the object's starting
        // position.
        posActive = new Vector3(posTemp.x, posActive.y, posTemp.z);
        if (!isDebug)
        {
            // When the stored rated version differs from VersionNow, including when nothing is
            // stored yet, the answered flag is cleared.
            if (VersionNow != PlayerPrefs.GetString("VersionRated"))
                PlayerPrefs.SetInt("m_nChooseFinished", 0);
            m_nChooseFinished = PlayerPrefs.GetInt("m_nChooseFinished");
        }
	}
	
	void Update ()
	{
	
	}

    public void FadeIn()
    {
        if (m_nChooseFinished == 0)
        {
            BG.SendMessage("Show");
        }
    }

    private void FadeOut()
    {
        BG.SendMessage("Hide");

        Core.GUI.Show("MainMenu");
    }


    /// <summary>
    /// Writes nothing to PlayerPrefs, so the next FadeIn after a new Start shows the prompt again.
    /// </summary>
    public void RemindMeLater()
    {
        FadeOut();
        PlaytomicManager.P9_3_RemidLater();

    }

    public void AnswerYes()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.games.crazycups");
        PlayerPrefs.SetInt("m_nChooseFinished", 1);
        PlayerPrefs.SetString("VersionRated", VersionNow);
        FadeOut();
        PlaytomicManager.P9_1_RateNow();
    }

    public void AnswerDontAsk()
    {
        PlayerPrefs.SetInt("m_nChooseFinished", 1);
        PlayerPrefs.SetString("VersionRated", VersionNow);
        FadeOut();
        PlaytomicManager.P9_2_DontRate();
    }
}
