// Stand-in for the billing service: no store is reached, and it answers unpaid: no purchase ever
// completes, and no setting or start makes it pay.
using UnityEngine;

public class BillingManager : MonoBehaviour
{
	public void init()
	{
		Debug.Log("Billing: ready");
	}

	public void purchase(string productId)
	{
		Debug.Log("Billing: purchase of " + productId + " requested: unpaid, not completed");
	}
}
