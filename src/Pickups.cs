using UnityEngine;

public class Pickups : MonoBehaviour
{
	private Score score;

	public Pickups()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.score == null)
		{
			GameObject gameObject = GameObject.Find("Score");
			if (gameObject != null)
			{
				this.score = gameObject.GetComponent<Score>();
			}
		}
	}

	public bool TriggerEnter(Collider2D col, Vector3 velocity, PlayerStatus status)
	{
		bool flag = false;
		if (GameInformation.BootPower == 0 && status == PlayerStatus.falling && velocity.y < -18f)
		{
			flag = true;
		}
		if (GameInformation.BootPower == 1 && status == PlayerStatus.falling && velocity.y < -11f)
		{
			flag = true;
		}
		if (GameInformation.BootPower == 2 && status == PlayerStatus.falling && velocity.y < -5f)
		{
			flag = true;
		}
		if (GameInformation.BootPower == 3 && status == PlayerStatus.falling && velocity.y < -1f)
		{
			flag = true;
		}
		if (GameInformation.BootPower >= 4 && velocity.y < -1f)
		{
			flag = true;
		}
		if (flag && col.tag == "Enemy")
		{
			Enemy component = col.GetComponent<Enemy>();
			component.Hurt(GameInformation.BootPower + 1);
			return true;
		}
		if (col.tag == "Pickup")
		{
			PickupTrigger component2 = col.GetComponent<PickupTrigger>();
			if (component2 != null)
			{
				component2.Pickup(base.gameObject);
			}
			return true;
		}
		if (col.tag == "LevelEnd")
		{
			LevelEndControl component3 = col.GetComponent<LevelEndControl>();
			if (component3 != null)
			{
				component3.hitTheEndLevelMark(base.gameObject);
			}
			return true;
		}
		return false;
	}
}
