// Stand-in for the obstacle's explosion effect, which lies outside the game's scripts: nothing
// bursts here, the smashed obstacle only disappears (ScrollObject shows it again on its next pass).
using UnityEngine;

public class Exploder : MonoBehaviour
{
	public void Explode()
	{
		GetComponent<Renderer>().enabled = false;
	}
}
