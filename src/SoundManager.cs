using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource winnieSnd;
    public AudioSource hoofSnd;
    public AudioSource breathSnd;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    /// <summary>
    /// Names not listed play nothing.
    /// </summary>
    public void playSound(string soundStr)
    {
        if (soundStr == "winnie")
            winnieSnd.Play();
        else if (soundStr == "hoof")
            hoofSnd.Play();
        else if (soundStr == "breath")
            breathSnd.Play();
    }
}
