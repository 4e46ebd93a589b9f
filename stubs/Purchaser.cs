// Stand-in for the in-app purchase store (Unity IAP): no store is reached and every purchase
// goes unpaid, crediting nothing. Only a test's own call sets Pays; then the store reports each
// purchase to AdsManager.PurchaseSuccess with the product's id.
using UnityEngine;

public class Purchaser : Service<Purchaser>
{
	public bool Pays;

	public void BuyProductID(int index)
	{
		string productId = AdsManager.Instance.productIds[index].id;
		if (!Pays)
		{
			Debug.Log("Store: " + productId + " not bought, unpaid");
			return;
		}
		Debug.Log("Store: " + productId + " bought");
		AdsManager.Instance.PurchaseSuccess(productId);
	}
}
