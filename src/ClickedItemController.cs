/*
 * Purchase popup for one store Item. StoreController calls setItem to fill it, and the yes button
 * appears only when the player can afford the item. purchaseItem buys the item, redraws every
 * ItemTemplate's owned state, then closes the popup through unSetItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickedItemController : MonoBehaviour {
    
    public GameObject yesButton,noButton;
    public Image itemImage;
    public Text itemName, price;
    private Item item;

    private void Update()
    {
        if(Input.GetButtonDown("Back"))
        {
            unSetItem();
        }
    }
    public void setItem(Item item)
    {
        this.item = item;
        itemImage.sprite = item.itemImage;
        itemName.text = item.itemName;
        // Uses group separators, so a price of 1500 shows as 1,500g; the separator follows the
        // current culture.
        price.text = string.Format("{0:n0}",item.price) +"g";

        if(StoreController.canPurchase(item))
        {
            yesButton.SetActive(true);
        } else
        {
            yesButton.SetActive(false);
        }
    }
    
    public void purchaseItem()
    {
        StoreController.purchaseItem(item);
        // Each template is redrawn with ownership re-read from PlayerDataController, so the bought
        // item shows as owned.
        ItemTemplate[] templates = FindObjectsOfType<ItemTemplate>();
        foreach(ItemTemplate template in templates)
        {
            template.setItem(template.item,PlayerDataController.getInstance().ownsItem(template.item));
        }
        unSetItem();
    }

    public void unSetItem()
    {
        // Already closed, so Back or a repeated close does nothing.
        if (item == null)
        {
            return;
        }
        // An owned item opens no purchase screen, so one owned here was just bought: no refusal.
        bool bought = PlayerDataController.getInstance().ownsItem(item);
        item = null;
        yesButton.SetActive(false);
        gameObject.SetActive(false);
        if (!bought)
        {
            StoreController.refusePurchaseItem();
        }
    }
}
