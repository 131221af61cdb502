/// <summary>
/// The page the shop shows; OtherPage means the shop is closed.
/// </summary>
public enum ShopPage {
	ShopMenu, PetShop, CupShop, HelpShop, CashShop, OtherPage
}
