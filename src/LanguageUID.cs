/// <summary>
/// Languages of the string table; each string holds one child element per language.
/// </summary>
public enum LanguageUID
{
	ENGLISH,
	KOREAN
}
