/*
 * Each frame passes speed to the animator and turns toward the target. Any collider that enters
 * its trigger is destroyed and counted as loot by the TrekManager.
 */
using UnityEngine;

[System.Serializable]
public class HorseTrek : MonoBehaviour
{
	public float speed = 1;

	private Animator animController;

	private SoundManager soundManager;

	public Transform target;

	public float rotationSpeed = 0.2f;

	private TrekManager trekManager;

	public virtual void Start()
	{
		findComponents();
		animController.SetTrigger("Walk");
	}

	public virtual void findComponents()
	{
		trekManager = (TrekManager) GameObject.Find("TrekManager").GetComponent(typeof(TrekManager));
		animController = (Animator) GetComponent(typeof(Animator));
	}

	public virtual void Update()
	{
		animController.SetFloat("Speed", speed);
		rotateToTarget();
	}

	public virtual void setNewTarget(Transform trans)
	{
		target = trans;
	}

	public virtual void rotateToTarget()
	{
		// The target position is negated before use, so a target at (3, 0, 4) gives an aim point
		// of (-3, y, -4) at the horse's own height.
		Vector3 _targetPos = target.position * -1;
		_targetPos.y = transform.position.y;
		Quaternion _lookRotation = Quaternion.LookRotation(_targetPos - transform.position);
		float _speed = Time.deltaTime * rotationSpeed;
		transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, _speed);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		Destroy(other.gameObject);
		trekManager.collectLoot();
	}
}
