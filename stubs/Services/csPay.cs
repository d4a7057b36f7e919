// Stand-in for the billing service: it never connects (isInited stays false unless a test's own call
// sets it), and no purchase is made.
public class csPay
{
	public static readonly csPay Inst = new csPay();

	public bool isInited;
	public string[] consumableProductID = { "cat" };

	public void BuyCash(int id) { }
}
