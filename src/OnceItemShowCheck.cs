/*
 * Deactivates its object once GameInformation reports its OneTimeShopId as picked up.
 */
using UnityEngine;

public class OnceItemShowCheck : MonoBehaviour
{
	public int OneTimeShopId;

	private void Start()
	{
	}

	private void Update()
	{
		// Ids of zero or below never hide the object.
		if (this.OneTimeShopId > 0 && GameInformation.isOneTimePickedUp(this.OneTimeShopId))
		{
			base.gameObject.SetActive(false);
		}
	}
}
