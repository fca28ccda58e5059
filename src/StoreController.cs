/*
 * Store screen controller kept as a static singleton so ItemTemplate and ClickedItemController can
 * call its static methods. Start shows the currency and lays out one template per Item as a
 * vertical list. Clicks on unowned items open the purchase popup, and purchases or refusals update
 * the currency and play sounds. The static methods need the live instance set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/* Handles basic store interactions
 * Populates store with ItemTemplates
 * Receives click events from an item and updates ClickedItemController
 */
public class StoreController : MonoBehaviour
{
    
    private static StoreController storeController;
    public ItemTemplate itemTemplate;
    public Item[] items;
    public GameObject content;
    public ClickedItemController clickedItemController;
    public Text currencyText;
    public AudioSource audioSource;
    public AudioClip enterStore, noClip, yesClip, itemClickedClip, itemPurchasedClip;

    private void Awake()
    {
        // A second instance is destroyed, so the first keeps receiving the static calls.
        if (storeController == null)
        {
            storeController = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    private void Start()
    {
        currencyText.text = PlayerDataController.getInstance().getFormattedCurrencyString();
        PlayerDataController loader = PlayerDataController.getInstance();
        for (int i = 0; i < items.Length; i++)
        {
            RectTransform templateRect = Instantiate(itemTemplate, Vector3.zero, Quaternion.identity).GetComponent<RectTransform>();
            Bounds imageBounds = templateRect.GetComponent<Image>().sprite.bounds;
            float ratio = imageBounds.size.y / imageBounds.size.x;
            templateRect.SetParent(content.transform, false);
            // Row height is row width times the sprite's height-to-width ratio: a 400-wide row
            // with a sprite twice as wide as tall gets height 200.
            templateRect.sizeDelta = new Vector2(templateRect.sizeDelta.x, templateRect.rect.size.x * ratio);
            Vector3 localPos = templateRect.localPosition;
            // Rows stack downward from the top: with height 200, row 0 is centred at y -100 and
            // row 1 at -300.
            localPos.y = templateRect.sizeDelta.y * -i - templateRect.sizeDelta.y / 2;
            templateRect.localPosition = localPos;
            templateRect.GetComponent<ItemTemplate>().setItem(items[i], loader.ownsItem(items[i]));
        }
        audioSource.PlayOneShot(enterStore);
    }

    /* Method called by Store Item on click to give focus and information on the item
     * Modifies ClickedItem screen & visibility
     */
    public static void itemClicked(Item item)
    {
        // Owned items ignore clicks, so the popup only ever shows unowned items.
        if (!PlayerDataController.getInstance().ownsItem(item))
        {
            storeController.clickedItemController.gameObject.SetActive(true);
            storeController.setupPurchaseScreen(item);
            storeController.audioSource.PlayOneShot(storeController.itemClickedClip);
        }
    }

    public static bool canPurchase(Item item)
    {
        // An item is affordable when currency is at least the price, so exact change counts.
        if(PlayerDataController.getInstance().getCurrency() >= item.price)
        {
            return true;
        } else
        {
            return false;
        }
    }

    // Called by ClickedItemController when a purchase is confirmed
    public static void purchaseItem(Item item)
    {
        PlayerDataController.getInstance().purchaseItem(item);
        // Label refreshed after purchaseItem so it reflects the balance left by the purchase.
        storeController.currencyText.text = PlayerDataController.getInstance().getFormattedCurrencyString();
        storeController.audioSource.PlayOneShot(storeController.yesClip);
        storeController.audioSource.PlayOneShot(storeController.itemPurchasedClip);
    }

    public void setupPurchaseScreen(Item item)
    {

        clickedItemController.setItem(item);
    }

    public static void refusePurchaseItem()
    {
        storeController.audioSource.PlayOneShot(storeController.noClip);
    }
}
