// Stand-ins for the Android plugins: package info, billing and toasts. This machine is no Android
// device: no package is installed, so the name is "" and the version "0"; billing holds no product
// unless a test's own call adds one; a toast is printed.
using System;
using System.Collections.Generic;

public class PackageAppInfo
{
	public string packageName = "", versionCode = "0";
}

public class AndroidAppInfoLoader
{
	public static event Action<PackageAppInfo> ActionPacakgeInfoLoaded;
	public static AndroidAppInfoLoader Instance { get; } = new AndroidAppInfoLoader();
	public PackageAppInfo PacakgeInfo { get; } = new PackageAppInfo();

	public void LoadPackageInfo()
	{
		if (ActionPacakgeInfoLoaded != null)
			ActionPacakgeInfoLoaded(PacakgeInfo);
	}
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Client { get; } = new AndroidInAppPurchaseManager();
	public AndroidInventory Inventory { get; } = new AndroidInventory();
}

public class AndroidInventory
{
	public Dictionary<string, AndroidProduct> products = new Dictionary<string, AndroidProduct>();

	public AndroidProduct GetProductDetails(string id) { return products[id]; }
}

public class AndroidProduct
{
	public string LocalizedPrice;
}

public static class AndroidToast
{
	public static void ShowToastNotification(string text) { Console.WriteLine("toast: " + text); }
}
