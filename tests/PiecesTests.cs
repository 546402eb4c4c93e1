/*
 * These tests cover small scene scripts one at a time. The not-enough-currency notice takes its
 * header, recommendation and amount from ShopManager's static fields, and it picks its icon and
 * glow from notEnoughIconType. The last test fires single methods on the medal, the building
 * mover, the obstacle flash, the flash screen and the camera shake, and it checks each one's
 * effect.
 */
using UnityEngine;
using Xunit;

public class PiecesTests : SceneTest {

    static NotEnoughCurrency showNotice(string iconType)
    {
        // The shop fields are all set before the notice is activated, which is when it is expected
        // to read them.
        run("load", "set ShopManager.notEnoughHeader Not enough", "set ShopManager.buyRecommendation Buy more", "set ShopManager.notEnoughIconType " + iconType, "set ShopManager.notEnoughString 120", "send NotEnoughCurrency SetActive true");
        return Scene.one<NotEnoughCurrency>();
    }

    [Fact]
    public void notEnoughCurrencyShowsTheShopsNoticeWithTheCoinsIcon()
    {
        NotEnoughCurrency notice = showNotice("coins");
        Assert.Equal("Not enough", notice.notEnoughHeader.text);
        Assert.Equal("Buy more", notice.recommendedPurchase.text);
        Assert.Equal("120", notice.currencyNeeded.text);
        Assert.Same(notice.coinsType, notice.currencyType.sprite);
        Assert.Equal(new Color32(249, 255, 120, 47), (Color)notice.currencyGlow.color);
    }

    [Fact]
    public void anyOtherIconTypeShowsOrbs()
    {
        // Only the exact lower-case "coins" selects the coin icon, so "Coins" falls through to
        // orbs and the blue glow.
        NotEnoughCurrency notice = showNotice("Coins");
        Assert.Same(notice.orbsType, notice.currencyType.sprite);
        Assert.Equal(new Color32(16, 135, 229, 47), (Color)notice.currencyGlow.color);
    }

    [Fact]
    public void smallScenePiecesDoTheirOneThing()
    {
        run("load", "frames 1", "send NewMedal disableMe", "send RepositionMGBuildings OnTriggerStay2D", "send Obstacle Top test");
        Assert.False(find("NewMedal").activeSelf);
        float x = find("RepositionMGBuildings").transform.position.x;
        // The building is expected to land on a whole x between 30 and 164.
        Assert.True(x == (int)x && x >= 30 && x <= 164);
        Material flash = find("Obstacle Top").GetComponent<SpriteRenderer>().sharedMaterial;
        Assert.Equal(1f, flash.GetFloat("_FlashAmount"));
        Assert.Equal(Color.white, flash.colors["_FlashColor"]);

        find("flashScreen").SetActive(true);
        run("send flashScreen DisableWhenFinished");
        Assert.False(find("flashScreen").activeSelf);

        Transform camera = find("Main Camera").transform;
        run("set CameraShake.shakeAmount 0.3", "set CameraShake.shakeDuration 0.1", "frames 1");
        // With a shake of 0.3 for 0.1 s, one frame leaves the camera within 0.3 of the origin and
        // the duration between 0.08 and 0.09.
        Assert.InRange(Mathf.Sqrt(camera.position.x * camera.position.x + camera.position.y * camera.position.y), 0f, 0.3f);
        Assert.InRange(CameraShake.shakeDuration, 0.08f, 0.09f);
        run("frames 7");
        // Seven more frames use up the duration, and the camera returns to x 0 at z -10.
        Assert.Equal(0f, camera.position.x);
        Assert.Equal(-10f, camera.position.z);
    }
}
