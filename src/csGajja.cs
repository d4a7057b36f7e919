/*
 * Requests Android package info at start. Once the info loads, it stores the version code as an
 * integer and sets isGajja when the package name differs from csInfo's PKGName.
 */
using UnityEngine;

public class csGajja : MonoBehaviour 
{
    public static int currentCode;
    public static bool isGajja;

	void Start () 
    {
        AndroidAppInfoLoader.ActionPacakgeInfoLoaded += OnPackageInfoLoaded;
        AndroidAppInfoLoader.Instance.LoadPackageInfo();
    }

    private void OnPackageInfoLoaded(PackageAppInfo PacakgeInfo)
    {
        // Unsubscribes first so the handler runs once per load request.
        AndroidAppInfoLoader.ActionPacakgeInfoLoaded -= OnPackageInfoLoaded;
        string curCode = AndroidAppInfoLoader.Instance.PacakgeInfo.versionCode;
        currentCode = int.Parse(curCode);

        string curPKG = AndroidAppInfoLoader.Instance.PacakgeInfo.packageName;
        if (curPKG != csInfo.Inst.PKGName)
        {
            isGajja = true;
        }
    }
}
