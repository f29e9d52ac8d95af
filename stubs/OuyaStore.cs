// Stand-in for the OUYA console's store (in-app billing). Nothing can be bought here: every
// purchase is answered as not paid, unless a test's own call says otherwise.
namespace OuyaSDK
{
	public static class OuyaStore
	{
		private static bool paidForTest;

		// True when the purchase of productId went through.
		public static bool RequestPurchase(string productId)
		{
			return paidForTest;
		}

		// Only tests call this, to see what the game does after a paid purchase.
		public static void AnswerPaidForTest(bool paid)
		{
			paidForTest = paid;
		}
	}
}
