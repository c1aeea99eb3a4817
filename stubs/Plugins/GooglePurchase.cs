// Stand-in for prime31's GooglePurchase: a bought product, by its product id.
public class GooglePurchase
{
	public string productId { get; set; }

	public GooglePurchase(string productId)
	{
		this.productId = productId;
	}

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId;
	}
}
