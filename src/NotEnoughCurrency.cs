/*
 * Each time the object is enabled, it copies ShopManager's not-enough-currency texts into the UI
 * and picks the coin or orb icon with a matching glow tint, so ShopManager must set those fields
 * before activating it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughCurrency : MonoBehaviour
{
    public ShopManager shopManager;

    public Text notEnoughHeader;
    public Text currencyNeeded;
    public Text recommendedPurchase;

    public Sprite coinsType;
    public Sprite orbsType;

    public Image currencyType;
    public Image currencyGlow;
    
    void OnEnable()
    {
        notEnoughHeader.text = shopManager.notEnoughHeader;
        recommendedPurchase.text = shopManager.buyRecommendation;

        // Any other value, including null, gets the orb sprite and blue glow.
        if (shopManager.notEnoughIconType == "coins")
        {
            currencyType.sprite = coinsType;
            currencyGlow.color = new Color32(249, 255, 120, 47);
        }
        else
        {
            currencyType.sprite = orbsType;
            currencyGlow.color = new Color32(16, 135, 229, 47);
        }

        currencyNeeded.text = shopManager.notEnoughString;
    }
}
