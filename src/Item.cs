/*
 * Store item asset, created from the editor menu Store/Item. It holds display data, a price and an
 * optional paired PowerUp.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Store Item",menuName = "Store/Item")]
public class Item : ScriptableObject {

    public Sprite itemImage;
    public string itemName;
    public int price;
    public bool singlePurchase;
    [TextArea(2,3)]
    public string description;
    public PowerUp pairedPowerUp;
	
}
