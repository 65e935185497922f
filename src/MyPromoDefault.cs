/*
 * Component that stores a slot's fallback package name and returns it unchanged.
 */
using UnityEngine;

public class MyPromoDefault : MonoBehaviour {

    public string packageName;

    public string getPackageName() {
        return packageName;
    }
}
