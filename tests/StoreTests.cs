/*
 * Exercises the in-app purchase screen. Before loading, a test fills IAP.catalogue with products
 * and sets IAP.paidProductId to the product that counts as paid, and Play.Dispose resets both
 * after each test. The tests then check which parts of the store UI are shown, the analytics lines
 * that are printed, the stored purchase flag, and which level ends up loaded.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class StoreTests : Play {
	static void Product () {
		IAP.catalogue.Add(new IAPProduct { productId = "unlock_all", price = "0.99", currencyCode = "USD" });
	}

	static bool Shown (string path) { return Program.Find(path).activeSelf; }

	[Fact]
	public void The_store_shows_the_price_and_the_buy_button () {
		Product();
		Load("IAP");
		// Two seconds lets the store find the product before the price is read.
		Program.Wait(2);
		PurchaseButton price = Get<PurchaseButton>("Price");
		Assert.Equal("0.99", Get<TextMesh>("Price").text);
		Assert.True(Shown("Store/Purchase UI"));
		Assert.False(price.spinner.activeSelf);
		Assert.False(price.errorMessage.activeSelf);
	}

	[Fact]
	public void Without_the_product_the_error_shows_after_the_connection_timeout () {
		Load("IAP");
		PurchaseButton price = Get<PurchaseButton>("Price");
		// The error must not appear within 5 seconds, and must appear by 6.1.
		Program.Wait(5);
		Assert.False(price.errorMessage.activeSelf);
		Program.Wait(1.1f);
		Assert.True(price.errorMessage.activeSelf);
		Assert.False(price.purchaseUI.activeSelf);
	}

	[Theory]
	[InlineData(null, "Purchase-Failed", false)]
	[InlineData("unlock_all", "Purchase-Success", true)]
	public void Buying_unlocks_only_when_paid (string paid, string result, bool unlocked) {
		Product();
		Load("IAP");
		Program.Wait(2);
		IAP.paidProductId = paid;
		// Drains the load output so that the analytics check sees only what the purchase printed.
		Heard();
		Program.Tap("Store/Purchase UI/Buy");
		Assert.True(Shown("Store/Purchase UI/Buy/Spinner"));
		Assert.False(Shown("Store/Purchase UI/Buy/Text"));
		Program.Wait(0.1f);
		// The analytics line must begin with the result name followed by the price and currency
		// code.
		Assert.Contains(Heard(), line => line.StartsWith("analytics " + result + " 0.99-USD"));
		Assert.Equal(unlocked, IAPStorage.IsPurchased());
		Assert.Equal(unlocked ? "Menu" : "IAP", Application.loadedLevelName);
	}

	[Fact]
	public void Restore_waits_ten_seconds_for_nothing_and_unlocks_when_paid () {
		Load("IAP");
		Program.Tap("Restore");
		Assert.True(Shown("Restore/Spinner"));
		Assert.False(Shown("Restore/Label"));
		// The spinner must still be up at 9.8 s and gone by 10.1 s.
		Program.Wait(9.8f);
		Assert.True(Shown("Restore/Spinner"));
		Program.Wait(0.3f);
		Assert.False(Shown("Restore/Spinner"));
		Assert.True(Shown("Restore/Label"));
		Assert.False(IAPStorage.IsPurchased());
		IAP.paidProductId = "unlock_all";
		Program.Tap("Restore");
		Program.Wait(0.1f);
		Assert.True(IAPStorage.IsPurchased());
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Back_leaves_for_the_menu () {
		Load("IAP");
		Program.Tap("Back");
		Assert.Contains("analytics CloseOnVehicle", Heard());
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void A_purchase_made_before_sends_the_store_on_to_the_menu (bool inInventory) {
		// Covers both routes: the product being reported as paid, or the purchase flag already
		// stored.
		if (inInventory) IAP.paidProductId = "unlock_all";
		else IAPStorage.SetPurchased(true);
		Load("IAP");
		// One more frame after the load gives the store a chance to act before the level is
		// checked.
		Engine.Frame();
		Assert.True(IAPStorage.IsPurchased());
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
