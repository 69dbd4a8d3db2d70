/*
 * Copies the speed field to the Animator's Speed parameter every frame; the horse starts in Walk
 * and plays Jump on request.
 */
using UnityEngine;

[System.Serializable]
public class HorseGallop : MonoBehaviour
{
	public float speed = 1;

	private Animator animController;

	private SoundManager soundManager;

	public virtual void Start()
	{
		findComponents();
		animController.SetTrigger("Walk");
	}

	public virtual void findComponents()
	{
		animController = (Animator) GetComponent(typeof(Animator));
	}

	public virtual void Update()
	{
		animController.SetFloat("Speed", speed);
	}

	public virtual void doJump()
	{
		animController.SetTrigger("Jump");
	}
}
