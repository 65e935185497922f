/*
 * Builds a promo panel as a scene would hold it, then opens it, prints each slot's label and icon
 * name, clicks every slot and close, and prints whether the panel stays open. Any "title|icon|url"
 * strings go into a GamePromotion that is activated first, so its Awake has set
 * GamePromotion.Instance before the panel is activated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds the panel that a scene would hold, opens it and clicks it.
public static class Program {

    public static GamePromoUI BuildPanel(string[] promos, int slots) {
        if (promos.Length > 0) {
            GamePromotion promotion = new GameObject("GamePromotion").AddComponent<GamePromotion>();
            foreach (string promo in promos) {
                // Each string needs at least two '|' separators, or p[2] throws; "A|x|a" gives
                // title A, icon link x and URL a.
                string[] p = promo.Split('|');
                promotion.promoList.Add(new MyPromo { title = p[0], appIconLink = p[1], clickUrl = p[2] });
            }
            promotion.gameObject.SetActive(true);
        }

        GamePromoUI ui = new GameObject("GamePromoPanel").AddComponent<GamePromoUI>();
        ui.defaultGameList = new MyPromoDefault[slots];
        // Slots count from 1, so three slots are Promo_1 to Promo_3 with packages
        // com.example.game1 to game3, stored at indices 0 to 2.
        for (int i = 1; i <= slots; ++i) {
            GameObject slot = addChild(ui.gameObject, "Promo_" + i);
            ui.defaultGameList[i - 1] = slot.AddComponent<MyPromoDefault>();
            ui.defaultGameList[i - 1].packageName = "com.example.game" + i;
            addChild(slot, "Label").AddComponent<Text>().text = "Game " + i;
            addChild(slot, "GameIcon").AddComponent<RawImage>().texture = new Texture { name = "default icon" };
        }
        return ui;
    }

    private static GameObject addChild(GameObject parent, string name) {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static void Main(string[] args) {
        GamePromoUI ui = BuildPanel(args, 3);
        ui.gameObject.SetActive(true);
        foreach (MyPromoDefault slot in ui.defaultGameList) {
            Console.WriteLine(slot.gameObject.name + ": " + slot.GetComponentsInChildren<Text>(true)[0].text
                + ", " + slot.GetComponentsInChildren<RawImage>(true)[0].texture.name);
        }
        ui.OnClickPromo_1();
        ui.OnClickPromo_2();
        ui.OnClickPromo_3();
        ui.OnClickClose();
        Console.WriteLine("panel open: " + ui.gameObject.activeSelf);
    }
}
