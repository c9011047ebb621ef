/*
 * Covers the shop. Buy buttons only call the native store, and nothing unlocks until a purchase is
 * reported back through Kupljen messages sent to Kontrolor. Reported purchases are stored, so they
 * survive a restart and change the layout of the selection screen. Restore asks the store what was
 * bought.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    static BiranjeGlavna Glavna => Get<BiranjeGlavna>("Glavna");

    [Fact]
    public void BuyingFromTheShopReachesTheActivityAndUnlocksNothing()
    {
        Start();
        // Ads are requested once when the selection screen opens.
        Assert.Equal(1, Count("Android: Reklame()"));
        // Clicking a locked board also starts the purchase of that monster.
        Run("click DugmeShop", "click btnBuyZombi", "click btnBuyAll", "click btnBack", "click BtnTabla3");
        Assert.True(Printed("Android: KupiMecku2()") && Printed("Android: KupiSve()") && Printed("Android: KupiMecku3()"));
        Assert.False(BiranjeGlavna.unlocked2 || BiranjeGlavna.unlocked3);
        Assert.True(Active("Mecka2Menu/Katanac2") && Active("Mecka3Menu/Katanac3"));
        Assert.False(PlayerPrefs.HasKey("Otkljucan2"));
    }

    [Fact]
    public void TheVampireButtonAsksForMonsterFourWhenOnlyThreeIsUnlocked()
    {
        Start();
        // Kupljen2 marks monster three as bought, so the witch button asks for nothing and the
        // vampire button asks for monster four.
        Find("Kontrolor").SendMessage("Kupljen2", "");
        Run("click DugmeShop", "click btnBuyWitch", "click btnBuyVamp");
        Assert.False(Printed("Android: KupiMecku3()"));
        Assert.True(Printed("Android: KupiMecku4()"));
    }

    [Fact]
    public void AReportedPurchaseUnlocksAtOnceAndSurvivesARestart()
    {
        Start();
        Find("Kontrolor").SendMessage("Kupljen1", "");
        // A report takes effect at once, without a restart.
        Assert.False(Active("Mecka2Menu/Katanac2"));
        Find("Kontrolor").SendMessage("Kupljen2", "");
        Find("Kontrolor").SendMessage("Kupljen3", "");
        Assert.True(Glavna.UnlockAll.activeSelf);
        Start();
        Assert.False(Active("Mecka2Menu/Katanac2") || Active("Mecka3Menu/Katanac3") || Active("Mecka4Menu/Katanac4"));
        Assert.True(Glavna.UnlockAll.activeSelf && !Glavna.RestoreDugme.activeSelf);
        // Once everything is unlocked, restore is hidden and the button holder moves down to y
        // -1.2.
        Assert.Equal(new Vector3(0, -1.2f, 0), Glavna.HolderDugmici.transform.localPosition);
        Run("click BtnTabla4");
        Assert.False(Printed("Android: KupiMecku4()"));
        // An unlocked board selects its monster instead of starting a purchase.
        Assert.Equal(4, GlavnaSkripta.MedvedRedniBroj);
    }

    [Fact]
    public void RestoreAsksTheStoreWhichAnswersNothingBought()
    {
        Start();
        Run("click DugmeSound", "click DugmeClose(Restore)");
        Assert.True(Printed("iOS store: RestorePurchase: nothing bought"));
        Assert.False(BiranjeGlavna.unlocked2);
    }
}
