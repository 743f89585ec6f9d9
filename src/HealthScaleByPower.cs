/*
 * Widens a UI bar holder and its filler by a per-Stamina offset on their right edges, recomputed
 * every frame.
 */
using UnityEngine;

public class HealthScaleByPower : MonoBehaviour {
	
	public RectTransform BarHolder;
	public RectTransform BarFiller;


	private float[] holderTransforms = new float[] { 0,50, 100, 150, 200};
	private float[] fillerTransforms = new float[] { 0,34, 67, 100, 132};

	private Vector2 holderoffsetMaxDefault;
	private Vector2 filleroffsetMaxDefault;
	// Use this for initialization
	void Start () {
		// Captured once, so each Update adds to the original edges instead of to the last frame's
		// result.
		holderoffsetMaxDefault = BarHolder.offsetMax;
		filleroffsetMaxDefault = BarFiller.offsetMax;
	}
	
	// Update is called once per frame
	void Update () {
		// Stamina above 4 uses the last entry; Stamina 2 adds 100 to the holder and 67 to the
		// filler.
		var index = Mathf.Min(GameInformation.Stamina,holderTransforms.Length-1);
		
		var holderoffsetMax = holderoffsetMaxDefault;
		var filleroffsetMax = filleroffsetMaxDefault;
		
		filleroffsetMax.x+=fillerTransforms[index];
		BarFiller.offsetMax = filleroffsetMax;
		
		holderoffsetMax.x+=holderTransforms[index];
		BarHolder.offsetMax = holderoffsetMax;
		
	}
	
	

}
