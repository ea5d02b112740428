/*
 * Sets up billing at start, then forwards each purchase request's string unchanged.
 */
using UnityEngine;

public class SimpleRunBilling : MonoBehaviour
{
	public BillingManager billing;
	void Start() 
	{
		billing.init();
	}

	void Update() {

	}

	public void BuyCoin(string value)
	{
		billing.purchase(value);
	}

}
