/*
 * Serializable record of one promotion: its title, icon link and click URL, each returned by a
 * getter.
 */
using System;

[Serializable]
public class MyPromo {

    public string title;
    public string appIconLink;
    public string clickUrl;

    public string getTitle() {
        return title;
    }

    public string getAppIconLink() {
        return appIconLink;
    }

    public string getClickUrl() {
        return clickUrl;
    }
}
