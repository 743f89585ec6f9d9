/*
 * Eases a sprite health bar toward GameInformation.PlayerHealth, treated as 0 to 100, tinting it
 * from green to red and firing icon triggers while it moves.
 */
using UnityEngine;

public class HealthBarControl : MonoBehaviour {

public SpriteRenderer healthBar;
/// <summary>
/// Starting at -1 makes the first frame differ from any health value, so the bar is drawn at once.
/// </summary>
private float value_to_display = -1;

// Use this for initialization
void Start () {
}
 public Animator icon;
// Update is called once per frame
  float delta;
void Update () {
	 delta=GameInformation.PlayerHealth-value_to_display;
	if(delta!=0)
		updateView();

}

void updateView()
{
	if(Mathf.Abs(delta)<0.01f)
	{
		value_to_display = GameInformation.PlayerHealth;
	}else{
		// Moves a tenth of the gap each frame: showing 50 with health 100 goes to 55, then 59.5.
		value_to_display+=Mathf.Max(0,Mathf.Abs(delta)*0.1f)*Mathf.Sign(delta);
	}

		if(healthBar==null){
			
			return;
		}

		healthBar.material.color = Color.Lerp(Color.green, Color.red, 1f - value_to_display * 0.01f);
		healthBar.transform.localScale = new Vector3(healthBar.gameObject.GetComponent<HoldOriginalScale>().originalScale.x * value_to_display * 0.01f, 1, 1);

   
		float tmpDelta = GameInformation.PlayerHealth - value_to_display;
		if (tmpDelta > 0 && icon!=null)
		{
			icon.SetTrigger("increase");
		}
		if (tmpDelta < 0 && icon!=null)
		{
			icon.SetTrigger("decrease");
		}

}


}
