/*
 * Button handlers that each open a fixed external web page, a homepage or a social profile, in the
 * system browser.
 */
using UnityEngine;

public class csDeveloper : MonoBehaviour
{
    public void Homepage()
    {
        Application.OpenURL("http://welsavex6.wix.com/lastuta");
    }

    public void TwitterBtn()
    {
        Application.OpenURL("https://twitter.com/welsavex");
    }

    public void FacebookBtn()
    {
        Application.OpenURL("https://www.facebook.com/welsavex");
    }

    public void InstaBtn()
    {
        Application.OpenURL("https://instagram.com/welsavex");
    }
}
