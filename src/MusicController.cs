using UnityEngine;

public class MusicController : MonoBehaviour {
    //Settings
    public static bool PauseMusic;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    // Polled every frame so a change to the static flag applies on the next frame;
	    // AudioListener.pause affects all audio.
	    if (PauseMusic)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
	}
}
