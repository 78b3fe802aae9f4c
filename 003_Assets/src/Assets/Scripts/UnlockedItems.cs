/*
 * Serializable holder for a list of item name strings, created empty so Items starts non-null.
 */
using UnityEngine;

[System.Serializable]
public class UnlockedItems {
	
	public System.Collections.Generic.List <string> Items;
	
	public UnlockedItems() {
		Items = new System.Collections.Generic.List<string>();
	}
}
