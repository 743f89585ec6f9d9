using UnityEngine;

public class Enemy : MonoBehaviour {

	public int health = 1;

	/// <summary>
	/// Takes the damage off its health; with none left the enemy is gone.
	/// </summary>
	public void Hurt(int damage){
		health -= damage;
		if (health <= 0) {
			Destroy(gameObject);
		}
	}
}
