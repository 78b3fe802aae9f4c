/*
 * Plain serializable records: a single item name, and a list of item names tagged with a day and
 * hour.
 */
using UnityEngine;

[System.Serializable]
public class SaleItem {
	
	public string Item;
	
}

[System.Serializable]
public class SaleItems {
	
	public int Day;
	public int Hour;
	public System.Collections.Generic.List <string> Items;
	
	public SaleItems() {
		// Starts the list empty so a new instance never has a null Items.
		Items = new System.Collections.Generic.List<string>();
	}
}
