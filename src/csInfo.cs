using UnityEngine;

/// <summary>
/// The game's own information: its package name and the notices shown outside the string table.
/// </summary>
public class csInfo : MonoBehaviour
{
	private static csInfo inst;

	// The store's package name; csGajja compares the installed package with it.
	public string PKGName;

	public static csInfo Inst
	{
		get
		{
			if (inst == null)
			{
				inst = FindObjectOfType<csInfo>();
			}
			return inst;
		}
	}

	/// <summary>
	/// The notice toasted when no rewarded ad is ready, in the current language.
	/// </summary>
	public string GetReadyToAD()
	{
		return Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "No ad is ready. Please try again later." : "준비된 광고가 없습니다. 잠시 후 다시 시도해 주세요.";
	}
}
