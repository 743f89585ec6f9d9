/*
 * Defines a component whose Start and Update are both empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextWorldControl : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
