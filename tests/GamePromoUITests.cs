/*
 * Runs the example against the stub engine and checks the printed slots, the opened links and the
 * single-panel rule. The constructor clears both static Instance fields, which outlive a test and
 * would otherwise carry an earlier panel or promotion into the next.
 */
using System;
using System.IO;
using UnityEngine.UI;
using Xunit;

public class GamePromoUITests {

    public GamePromoUITests() {
        GamePromoUI.Instance = null;
        GamePromotion.Instance = null;
    }

    private static string run(params string[] args) {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString();
    }

    [Fact]
    public void OpeningFillsTheSlotsAndClicksOpenTheLinks() {
        string icon = new Uri(Path.GetTempFileName()).AbsoluteUri;
        Assert.Contains("Promo_1: A, " + icon + "\nPromo_2: B, default icon\nPromo_3: Game 3, default icon\n"
            + "OpenURL a\nOpenURL b\nOpenURL market://details?id=com.example.game3\npanel open: False",
            run("A|" + icon + "|a", "B|file:///missing|b"));
    }

    [Fact]
    public void WithoutPromotionTheDefaultsStay() {
        Assert.Contains("GamePromoUI :: promoList == NULL\nPromo_1: Game 1, default icon", run());
    }

    [Fact]
    public void ReopeningWithoutPromotionReusesTheLastList() {
        GamePromoUI ui = Program.BuildPanel(new[] { "A|x|a", "B|x|b" }, 1);
        ui.gameObject.SetActive(true);
        ui.OnClickClose();
        // Without a promotion, reopening should restore the label from the list kept earlier.
        GamePromotion.Instance = null;
        Text label = ui.GetComponentsInChildren<Text>(true)[0];
        label.text = "X";
        ui.gameObject.SetActive(true);
        Assert.Equal("A", label.text);
    }

    [Fact]
    public void ASecondPanelDestroysItself() {
        GamePromoUI first = Program.BuildPanel([], 1);
        GamePromoUI second = Program.BuildPanel([], 1);
        first.gameObject.SetActive(true);
        second.gameObject.SetActive(true);
        Assert.Same(first, GamePromoUI.Instance);
        Assert.False(second.gameObject);
    }
}
