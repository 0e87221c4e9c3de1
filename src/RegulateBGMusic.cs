/*
 * In Awake, sets this object's music volume to 0.1 per saved step, and in Start, begins playback.
 */
using UnityEngine;

public class RegulateBGMusic : MonoBehaviour {


    public AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = 0.1f * PlayerPrefs.GetInt("MusicVolume");
    }

    void Start () {
        audioSource.Play();
    }
}
