/// <summary>
/// State of a shop item. The order matches the slot sprites unBuy, No-Equip and Equip, which
/// are looked up by this value.
/// </summary>
public enum ItemStatus {
	UnBuy, NoEquip, Equip
}
