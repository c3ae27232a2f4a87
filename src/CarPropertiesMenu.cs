/*
 * Serializable name-and-price pair; the constructor sets both fields.
 */
using UnityEngine;

[System.Serializable]
public class CarPropertiesMenu {
	public int price;
	public string carName;
	public CarPropertiesMenu(string _name, int _price){
		carName = _name;
		price = _price;
	}
}
