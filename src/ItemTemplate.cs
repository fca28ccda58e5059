/*
 * One store row. setItem fills the texts and sprite and, depending on ownership, shows either the
 * price with the milk image or an owned label. A click hands the item to
 * StoreController.itemClicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTemplate : MonoBehaviour {

    public Image itemImage, milkImage;
    public Text itemName, price, description, purchasedText, unlockedText;
    [HideInInspector]public Item item;

    public void setItem(Item item, bool owned)
    {
        this.item = item;
        itemName.text = item.itemName;
        // No currency suffix here, unlike the purchase popup: 2500 shows as 2,500.
        price.text = string.Format("{0:n0}",item.price);
        description.text = item.description;
        // Owned single-purchase items read as unlocked and others as purchased; both cases hide
        // the price.
        if (owned)
        {
            if (item.singlePurchase) {
                purchasedText.gameObject.SetActive(false);
                unlockedText.gameObject.SetActive(true);
            } else
            {
                unlockedText.gameObject.SetActive(false);
                purchasedText.gameObject.SetActive(true);
            }
            price.gameObject.SetActive(false);
            milkImage.gameObject.SetActive(false);
        }
        else
        { // if player hasn't bought it, set the display text accordingly
            unlockedText.gameObject.SetActive(false);
            purchasedText.gameObject.SetActive(false);
            price.gameObject.SetActive(true);
            milkImage.gameObject.SetActive(true);
        }
        itemImage.sprite = item.itemImage;
    }

    public void itemClicked()
    {
        StoreController.itemClicked(item);
    }

}
