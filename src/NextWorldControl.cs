using UnityEngine;
using UnityEngine.UI;

public class NextWorldControl : MonoBehaviour
{
	public NextWorldControl()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
