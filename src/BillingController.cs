using UnityEngine;

/// <summary>
/// On the BillingCanvas and YouKuBillingCanvas prefabs: shows one pack's offer, by product id.
/// </summary>
public class BillingController : MonoBehaviour
{
	public GameObject[] offers;

	private int ind;

	public void show(int ind)
	{
		this.ind = ind;
		for (int i = 0; i < this.offers.Length; i++)
		{
			this.offers[i].SetActive(i == ind);
		}
	}

	public void buy()
	{
		GameObject.Find("ScriptsHolder").GetComponent<Billing>().pay(this.ind);
	}

	public void close()
	{
		Object.Destroy(base.gameObject);
	}
}
