/*
 * Keeps this music object alive across scene loads by calling DontDestroyOnLoad in Start.
 */
using UnityEngine;

public class Music : MonoBehaviour {
    public void Start ()
	{
        setComponents();
	}
    
    public void setComponents()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void Update () {
        
	}
}
