/*
 * Holds the promotion list, which other code reaches through the static Instance that Awake sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePromotion : MonoBehaviour {

    public static GamePromotion Instance;
    public List<MyPromo> promoList = new List<MyPromo>();

    private void Awake() {
        Instance = this;
    }

    public List<MyPromo> getPromoList() {
        return promoList;
    }
}
