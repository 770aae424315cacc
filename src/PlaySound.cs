using UnityEngine;

public class PlaySound : MonoBehaviour {
    public static PlaySound Instance;

    // One clip per sound value, in the enum's order.
    public AudioClip[] clips;
    AudioSource source;

    void Awake()
    {
        Instance = this;
        source = GetComponent<AudioSource>();
    }

    public void PlayMusic(sound s)
    {
        source.PlayOneShot(clips[(int)s]);
    }
}
