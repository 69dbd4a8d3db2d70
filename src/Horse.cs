/*
 * Moves a wandering horse between randomly chosen objects tagged Target. Each frame outside the
 * Gallop state it eases its rotation toward the current target, and once within minDist while
 * wandering it stops for 2 seconds before picking another target. Selecting the horse points it at
 * the player, adds love in PlayerData and spawns heart particles, then returns it to a random
 * target after 5 seconds. A hoof sound repeats once a second while speed is above zero.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class Horse : MonoBehaviour
{
	public float speed = 1;

	private Animator animController;

	public bool jumpMode;

	public Horse_State horseState = Horse_State.Wander;

	private int distraction = 1;

	public float distToTarget;

	private float oldSpeed;

	private SoundManager soundManager;

	public Transform currentTarget;

	private Transform oldTarget;

	public Transform playerTarget;

	public float RotationSpeed;

	public GameObject HeartParticles;

	public GameObject particlesMarker;

	private Quaternion _lookRotation;

	private Vector3 _direction;

	public float minDist;

	public GameObject menu;

	public GameObject menuAnchor;

	private PlayerData playerData;

	public Horse()
	{
		// Gives minDist a default of 5 units.
		minDist = 5;
	}

	public virtual void Start()
	{
		findComponents();
		pickNewTarget();
		animController.SetTrigger("Walk");
		StartCoroutine(playHoofs());
	}

	public virtual void findComponents()
	{
		animController = (Animator) GetComponent(typeof(Animator));
		soundManager = (SoundManager) GameObject.Find("SoundManager").GetComponent(typeof(SoundManager));
		playerData = (PlayerData) GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
	}

	public virtual void Update()
	{
		animController.SetFloat("Speed", speed);
		if (horseState != Horse_State.Gallop)
		{
			updateMove();
		}
	}

	public virtual void updateMove()
	{
		if (speed > 0)
		{
			Vector3 _targetPos = currentTarget.position;
			// The target's height is flattened to the horse's own, so only horizontal distance and
			// heading count.
			_targetPos.y = transform.localPosition.y;
			_direction = (transform.position - _targetPos).normalized;
			_lookRotation = Quaternion.LookRotation(_direction);
			// Rotation eases by Time.deltaTime * RotationSpeed each frame instead of snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
			float _dist = Vector3.Distance(_targetPos, transform.position);
			distToTarget = _dist;
			if (_dist < minDist && horseState == Horse_State.Wander)
			{
				StartCoroutine(foundTarget());
			}
		}
		Vector3 _pos = transform.position;
		// Y is pinned to 0 every frame, even while the horse is stopped.
		_pos.y = 0;
		transform.position = _pos;
	}

	public virtual IEnumerator foundTarget()
	{
		Debug.Log("FOUND TARGET");
		if (speed > 0.5f)
		{
			// The skid animation plays only when the horse is moving faster than 0.5.
			animController.SetTrigger("Skid");
		}
		// Zeroing speed stops updateMove's distance check, so no further foundTarget starts during
		// the wait; it also lets the hoof loop end.
		speed = 0;
		yield return new WaitForSeconds(2);
		// Sets speed back to 0.2 with the Walk trigger; the hoof loop is restarted below because
		// it ended when speed was 0.
		setHorseState(Horse_State.Wander);
		soundManager.playSound("breath");
		pickNewTarget();
		hideMenu();
		StartCoroutine(playHoofs());
	}

	public virtual void doJump()
	{
		animController.SetTrigger("Jump");
	}

	public virtual void onHorseSelected()
	{
		if (horseState == Horse_State.Wander)
		{
			StartCoroutine(onInteractHorseWander());
		}
	}

	public virtual IEnumerator onInteractHorseWander()
	{
		currentTarget = playerTarget;
		setHorseState(Horse_State.Wander);
		playerData.increaseLove(1);
		addHeartParticles();
		// The horse heads for the player for 5 seconds before a random target replaces it.
		yield return new WaitForSeconds(5);
		pickNewTarget();
	}

	public virtual void addHeartParticles()
	{
		GameObject _fx = Object.Instantiate(HeartParticles);
		_fx.transform.position = particlesMarker.transform.position;
	}

	public virtual void setHorseState(Horse_State newState)
	{
		soundManager.playSound("winnie");
		if (newState == Horse_State.Wander)
		{
			speed = 0.2f;
			Debug.Log(">>>>> SET TRIGGER : WALK");
			animController.SetTrigger("Walk");
		}
		horseState = newState;
	}

	public virtual IEnumerator playHoofs()
	{
		soundManager.playSound("hoof");
		yield return new WaitForSeconds(1);
		// replayHoofs schedules another round only while speed is above 0.
		replayHoofs();
	}

	public virtual void replayHoofs()
	{
		if (speed > 0)
		{
			StartCoroutine(playHoofs());
		}
	}

	public virtual void pickNewTarget()
	{
		GameObject[] _targetsInScene = GameObject.FindGameObjectsWithTag("Target");
		oldTarget = currentTarget;
		// Draws random indices until it gets a target other than the previous one.
		while (currentTarget == oldTarget)
		{
			int targetId = UnityEngine.Random.Range(0, _targetsInScene.Length);
			currentTarget = _targetsInScene[targetId].transform;
		}
	}

	public virtual void showMenu()
	{
	}

	public virtual void hideMenu()
	{
	}
}
