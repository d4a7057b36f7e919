/// <summary>
/// Keys of the saved data.
/// </summary>
public static class csWords
{
	public const string CRYPTO = "CRYPTO";
	public const string GEM = "GEM";
	public const string RATE = "RATE";
	public const string SFX = "SFX";
	public const string MUSIC = "MUSIC";
	// The cat index is appended, as in IS_CHARA_UNLOCKED3.
	public const string IS_CHARA_UNLOCKED = "IS_CHARA_UNLOCKED";
	public const string LAST_CHAR = "LAST_CHAR";
	public const string MODE = "MODE";
	// Jump mode's record; the other modes have their own keys.
	public const string RECORD = "RECORD";
	public const string ZIGZAG_RECORD = "ZIGZAG_RECORD";
	public const string STEPBACK_RECORD = "STEPBACK_RECORD";
	public const string MEMORY_RECORD = "MEMORY_RECORD";
	public const string NEVER_SHOW_AGAIN = "NEVER_SHOW_AGAIN";
	public const string AD_POPUP_REMOVED = "AD_POPUP_REMOVED";
}
