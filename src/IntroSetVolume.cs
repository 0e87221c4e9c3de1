/*
 * Resets both saved volume settings to 2 each time this object wakes.
 */
using UnityEngine;

public class IntroSetVolume : MonoBehaviour
{
	void Awake()
	{
		//Set default values
		PlayerPrefs.SetInt("SEVolume", 2);
		PlayerPrefs.SetInt("MusicVolume", 2);
	}
}
