/*
 * Keeps the objectives notification and the level and multiplier labels in step with saved
 * PlayerPrefs values; checkObjectives and unCheckObjectives hide or show the notification and save
 * that state in "checkedobjectives", which OnEnable reads back.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationManager : MonoBehaviour 
{
	public GameObject notificationObjectives;
	public Text levelText;
	public Text scoreMultiplierText;
	public ObjectivesSet13 objectivesSet13;

	public void checkObjectives() 
	{
		// Shows the stored extra multiplier plus one, so a saved 0 reads "1X".
		scoreMultiplierText.text = (PlayerPrefs.GetInt("extramultiplier") +1).ToString() + "X";
		levelText.text = "LEVEL " + PlayerPrefs.GetInt("objSet").ToString();		//LEVEL
		PlayerPrefs.SetInt("checkedobjectives", 1);

		notificationObjectives.SetActive(false);
	}

	public void unCheckObjectives() 
	{
		scoreMultiplierText.text = (PlayerPrefs.GetInt("extramultiplier") +1).ToString() + "X";
		levelText.text = "LEVEL " + PlayerPrefs.GetInt("objSet").ToString();		//LEVEL
		PlayerPrefs.SetInt("checkedobjectives", 0);
		
		notificationObjectives.SetActive(true);
	}

	void OnEnable() 
	{
		// On level 13, calls the outfit objective while outfit 1 is not active and obj3 is still
		// 0.
		if (PlayerPrefs.GetInt("objSet") == 13 && PlayerPrefs.GetInt("activeoutfit") != 1 && PlayerPrefs.GetInt("obj3") == 0) 
		{
			objectivesSet13.changeOutfitObjective();
		}

		scoreMultiplierText.text = (PlayerPrefs.GetInt("extramultiplier") +1).ToString() + "X";
		levelText.text = "LEVEL " + PlayerPrefs.GetInt("objSet").ToString();		//LEVEL
		
		// Until more than one game has been played, the notification keeps whatever active state
		// it already has.
		if (PlayerPrefs.GetInt("Total Games") > 1) 
		{
			if (PlayerPrefs.GetInt("checkedobjectives") == 0) 
			{
				notificationObjectives.SetActive(true);
			}
			else 
			{
				notificationObjectives.SetActive(false);
			}
		}

	}

}
