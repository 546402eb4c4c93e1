using UnityEngine;

/// <summary>
/// The shop's purchase code fills this notice before it shows NotEnoughCurrency.
/// </summary>
public class ShopManager : MonoBehaviour {

    public string notEnoughHeader;
    public string buyRecommendation;
    public string notEnoughIconType;
    public string notEnoughString;
}
