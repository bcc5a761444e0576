/*
 * Shows a rating panel at startup only when the stored "RateUs" count is 1, 2 or 5. Each star
 * button lights that many stars, shows thanks text and stores 50. One to four stars then hide the
 * panel after two seconds. Five stars hides it and opens the store page after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Stores;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Xml.Serialization;

public class RateUsScript : MonoBehaviour
{

	public GameObject Star1, Star2, Star3, Star4, Star5;
	public GameObject ThanksText, RateUsPanel;

	// Use this for initialization
	void Start()
	{

		// On first launch the count is seeded with 0, so later reads have a stored value.
		if (!PlayerPrefs.HasKey("SerPlayerPref"))
		{
			PlayerPrefs.SetInt("SerPlayerPref", 1);
			PlayerPrefs.SetInt("RateUs", 0);
		}
		int RateUs = PlayerPrefs.GetInt("RateUs");
		// Any other value, including 0 and 50, keeps the panel hidden.
		if (RateUs == 1)
		{
			RateUsPanel.SetActive(true);
		}
		else if (RateUs == 2)
			RateUsPanel.SetActive(true);
		else if (RateUs == 5)
			RateUsPanel.SetActive(true);
		else
		{
			RateUsPanel.SetActive(false);
		}
		Debug.Log("Rate Us Count " + RateUs);

		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		Star4.SetActive(false);
		Star5.SetActive(false);
	}

	public void RateOneStar()
	{
		Star1.SetActive(true);
		// Storing 50 stops the panel from showing on later launches.
		PlayerPrefs.SetInt("RateUs", 50);
		ThanksText.SetActive(true);
		// Invoke finds the method by its name string, so renaming CloseRateUsPanel breaks this
		// call.
		Invoke("CloseRateUsPanel", 2f);
	}

	public void RateTwoStars()
	{
		Star1.SetActive(true);
		Star2.SetActive(true);
		PlayerPrefs.SetInt("RateUs", 50);
		ThanksText.SetActive(true);
		Invoke("CloseRateUsPanel", 2f);
	}

	public void RateThreeStars()
	{
		Star1.SetActive(true);
		Star2.SetActive(true);
		Star3.SetActive(true);
		PlayerPrefs.SetInt("RateUs", 50);
		ThanksText.SetActive(true);
		Invoke("CloseRateUsPanel", 2f);
	}

	public void RateFourStars()
	{
		Star1.SetActive(true);
		Star2.SetActive(true);
		Star3.SetActive(true);
		Star4.SetActive(true);
		PlayerPrefs.SetInt("RateUs", 50);
		ThanksText.SetActive(true);
		Invoke("CloseRateUsPanel", 2f);
	}

	public void RateFiveStars()
	{
		Star1.SetActive(true);
		Star2.SetActive(true);
		Star3.SetActive(true);
		Star4.SetActive(true);
		Star5.SetActive(true);
		PlayerPrefs.SetInt("RateUs", 50);
		ThanksText.SetActive(true);
		Invoke("RateGame", 1.5f);
	}

	public void BackButton()
	{
		// Leaves the count unchanged, so the panel can show again on a later launch.
		RateUsPanel.SetActive(false);
	}

	void CloseRateUsPanel()
	{
		RateUsPanel.SetActive(false);
	}
	void RateGame()
	{
		RateUsPanel.SetActive(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}


}
