/*
 * Tests the skin shop against the scene that SceneTest builds, calling its button methods directly
 * and reading the results from PlayerPrefs, the lock object, the root position and the shop's
 * texts. Each test first calls Open, which seeds the coin balance, builds a shop with three skins,
 * and runs one frame so the shop sets itself up. Ownership is read from the string keys "TANK0" to
 * "TANK2", and the chosen skin from SELECTED_TANK.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    CustomizationManager shop;

    bool Locked => shop.Btn_Lock.activeSelf;
    static int Selected => PlayerPrefs.GetInt(Constants.SELECTED_TANK);

    /// <summary>
    /// Builds three skins 400 units apart, priced 0, 100 and 200, with fresh button, lock and price
    /// objects.
    /// </summary>
    void Open(int coins)
    {
        PlayerPrefs.SetInt(Constants.COINS, coins);
        shop = new GameObject("TANK").AddComponent<CustomizationManager>();
        shop.RootTransform = new GameObject("Root").AddComponent<RectTransform>();
        shop.ChildTransform = Enumerable.Range(0, 3).Select(i => new GameObject("Skin" + i).AddComponent<RectTransform>()).ToArray();
        for (int i = 0; i < 3; i++)
            shop.ChildTransform[i].localPosition = new Vector3(400 * i, 0, 0);
        shop.SkinValue = new[] { 0, 100, 200 };
        shop.Btn_Left = new GameObject("Left");
        shop.Btn_Left.AddComponent<Button>();
        shop.Btn_Right = new GameObject("Right");
        shop.Btn_Right.AddComponent<Button>();
        shop.Btn_Lock = new GameObject("Lock");
        shop.SkinPriceImg = new GameObject("Price");
        shop.SkinCost = new GameObject("Cost").AddComponent<Text>();
        // This frame lets the shop's start-up run before any button is pressed; the first test
        // expects skin 0 to be marked unlocked by then.
        Host.Frame();
    }

    [Fact]
    public void BuyingTheNextSkinUnlocksSelectsAndPaysForIt()
    {
        Open(150);
        Assert.Equal(Constants.UNLOCKED, PlayerPrefs.GetString("TANK0"));
        Assert.False(Locked);
        shop.RightButton();
        Host.Run(0.3f);
        // After one step right and 0.3 seconds, the shop shows skin 1's price of 100 and the lock.
        // Selection stays at 0 because skin 1 is not owned yet.
        Assert.Equal(("100", true, 0), (shop.SkinCost.text, Locked, Selected));
        // One step slides the root left by one spacing, from 0 to -400.
        Assert.Equal(-400, shop.RootTransform.localPosition.x);
        // The centred skin is at full scale and the skin it left is shrunk to 0.3.
        Assert.Equal((1.0f, 0.3f), (shop.ChildTransform[1].localScale.x, shop.ChildTransform[0].localScale.x));

        shop.BuyButton();
        Assert.Equal((Constants.UNLOCKED, false, 1), (PlayerPrefs.GetString("TANK1"), Locked, Selected));
        // 150 coins minus the price of 100 leaves 50, and the on-screen coin text shows the same
        // value.
        Assert.Equal((50, "50"), (PlayerPrefs.GetInt(Constants.COINS), UIManager.Instance.CoinText.text));
        // Buying does not change the tank's mesh by itself; ApplyTankSkin then picks the mesh at
        // the new selection, index 1.
        Assert.Same(Tank.GetComponent<CharacterSelection>().TankMesh[0], Tank.GetComponent<MeshFilter>().mesh);
        Tank.GetComponent<CharacterSelection>().ApplyTankSkin();
        Assert.Same(Tank.GetComponent<CharacterSelection>().TankMesh[1], Tank.GetComponent<MeshFilter>().mesh);
    }

    [Fact]
    public void TooFewCoinsChangeNothing()
    {
        Open(99);
        shop.RightButton();
        shop.BuyButton();
        // With 99 coins, one short of 100, the key stays empty, the lock stays shown, selection
        // stays at 0 and no coins are spent.
        Assert.Equal(("", true, 0, 99), (PlayerPrefs.GetString("TANK1"), Locked, Selected, PlayerPrefs.GetInt(Constants.COINS)));
    }

    [Fact]
    public void EndsDisableTheirButtonAndUnlockedSkinsAreSelectedOnTheWay()
    {
        Open(0);
        // Skin 1 is owned before browsing, so stepping onto it should select it.
        PlayerPrefs.SetString("TANK1", Constants.UNLOCKED);
        // Pressing left on the first skin does not move the root and disables the left button.
        shop.LeftButton();
        Assert.False(shop.Btn_Left.GetComponent<Button>().interactable);
        Assert.Equal(0, shop.RootTransform.localPosition.x);

        shop.RightButton();
        Assert.Equal((true, false, 1), (shop.Btn_Left.GetComponent<Button>().interactable, Locked, Selected));
        shop.RightButton();
        // Skin 2 is locked, so passing onto it keeps selection at the last owned skin, 1.
        Assert.Equal((true, 1), (Locked, Selected));
        // The right button is still enabled on the last skin; only a further press past the end
        // disables it.
        Assert.True(shop.Btn_Right.GetComponent<Button>().interactable);
        shop.RightButton();
        Assert.False(shop.Btn_Right.GetComponent<Button>().interactable);
        shop.LeftButton();
        Assert.Equal((false, 1, "100"), (Locked, Selected, shop.SkinCost.text));
    }
}
