/*
 * Fills a fixed set of promo slots with titles and downloaded icons from a list taken from
 * GamePromotion when the panel is enabled, and opens a link when a slot button is tapped. Awake
 * keeps one instance. OnEnable fetches the list, and updateGameList starts one loadGameIcon
 * coroutine per slot. Each OnClickPromo handler passes its zero-based slot index to OpenGame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class GamePromoUI : MonoBehaviour  {

    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject.
    /// </summary>
    public static GamePromoUI Instance;
    public MyPromoDefault[] defaultGameList;
    /// <summary>
    /// Stays null if GamePromotion has no instance, which makes OpenGame fall back to the default
    /// entries.
    /// </summary>
    private List<MyPromo> promoList = null;
    private static string MARKET_PRE_KEY = "market://details?id=";

    private void Awake() {
        if (Instance) {
            DestroyImmediate(gameObject);
            return;
        }

        Instance = this;
    }

    private void OnEnable() {
        if (GamePromotion.Instance != null) {
            promoList = GamePromotion.Instance.getPromoList();
        } 

        if (promoList != null) {
            updateGameList();
        } else {
            Debug.Log("GamePromoUI :: promoList == NULL");
        }
    }

    private void updateGameList() {
        if (promoList == null) {
            return;
        }

        Debug.Log("GamePromoUI :: updateGameList");

        // Only slots that have both a promo and a default item are filled; with 7 promos and 5
        // slots, 5 coroutines start.
        for (int i = 0; i < promoList.Count && i < defaultGameList.Length; ++i) {
            
            StartCoroutine(loadGameIcon(promoList[i], defaultGameList[i].gameObject));
        }
    }

    /// <summary>
    /// The title is set at once and the icon after its download; if either named child is missing,
    /// that part is skipped.
    /// </summary>
    private IEnumerator loadGameIcon(MyPromo promo, GameObject promoItem) {
        GameObject titleTemp = getChildGameObject(promoItem, "Label");
        if (titleTemp != null) {
            Text title = titleTemp.GetComponent<Text>();
            if (title != null) {
                title.text = promo.getTitle();
            }
        }

        RawImage gameIcon = null;

        GameObject iconTemp = getChildGameObject(promoItem, "GameIcon");
        if (iconTemp != null) {
            gameIcon = iconTemp.GetComponent<RawImage>();
        }

        if (gameIcon != null) {
            WWW www = new WWW(promo.getAppIconLink());
            yield return www;

            Debug.Log("GamePromoUI:: loadGameIcon :: download Complete");
            // On a download error the slot keeps whatever texture it already had.
            if (www.error == null) {
                gameIcon.texture = www.texture;
            } else {
                Debug.Log("GamePromoUI:: loadPromoImages :: www.error :: " + www.error);
            }
        }
    }

    public void OnClickClose() {
        gameObject.SetActive(false);
    }

    private void OpenGame(int index) {
        // With 4 promos, index 6 uses default slot 6's package name after the market prefix.
        if (promoList != null && index < promoList.Count) {
            Application.OpenURL(promoList[index].getClickUrl());
        } else {
            Application.OpenURL(MARKET_PRE_KEY + defaultGameList[index].getPackageName());
        }
    }

    public void OnClickPromo_1() {
        OpenGame(0);
    }

    public void OnClickPromo_2() {
        OpenGame(1);
    }

    public void OnClickPromo_3() {
        OpenGame(2);
    }

    public void OnClickPromo_4() {
        OpenGame(3);
    }

    public void OnClickPromo_5() {
        OpenGame(4);
    }

    public void OnClickPromo_6() {
        OpenGame(5);
    }

    public void OnClickPromo_7() {
        OpenGame(6);
    }

    public void OnClickPromo_8() {
        OpenGame(7);
    }

    public void OnClickPromo_9() {
        OpenGame(8);
    }

    public void OnClickPromo_10() {
        OpenGame(9);
    }

    /// <summary>
    /// Includes inactive objects and the starting object itself; returns the first name match in
    /// traversal order, or null.
    /// </summary>
    private GameObject getChildGameObject(GameObject fromGameObject, string withName) {    
	    Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
	    foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
	    return null;
    }

    /// <summary>
    /// A null launch intent or an exception during the lookup counts as not installed.
    /// </summary>
    private bool IsAppInstalled (string bundleID){
        AndroidJavaClass up = new AndroidJavaClass  ("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;
        try{
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
        } catch (Exception e) {
            Debug.Log("GamePromoUI exception :: " + e.Message);
        }
    
        if (launchIntent == null) {
            return false;
        }

        return true;
    }
}
