/*
 * Swaps a skinned mesh's texture between open and blinking eyes, using a frame countdown that
 * alternates long normal phases with short blinks.
 */
using UnityEngine;

public class BlinkMesher : MonoBehaviour {

	public int blinkInterval = 120;
	public int blinkIntervalRandom = 50;
	public int blinkTime = 3;

	public SkinnedMeshRenderer render;
	public Texture normal;
	public Texture blink;

	private int counter;
	private bool isBlink;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		counter -= 1;

		if (counter < 0) {
			// With the defaults, normal lasts 121 to 170 frames, because the integer Range
			// excludes 50 and the countdown runs below zero. A blink lasts 4 frames.
			counter = isBlink ? blinkTime : blinkInterval + Random.Range(0,blinkIntervalRandom);			
			render.material.mainTexture = isBlink? blink : normal;
			isBlink = !isBlink; 
		}
	}

	void OnEnable() {
		// Replaces any renderer assigned in the inspector.
		render = gameObject.GetComponent<SkinnedMeshRenderer>();
	}
}
