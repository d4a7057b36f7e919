/*
 * Loads a table of localized strings from an XML resource once, in Awake, and serves lookups by
 * string id and language. A lookup uses either an explicit language or the one stored by
 * SetLanguage. The XML root DICTIONARY holds one element per StringUID name, and each of those
 * holds one element per LanguageUID name whose inner text is the string. Unknown or repeated names
 * are logged and skipped, so the first entry wins. Other scripts reach the component through the
 * lazily found static Inst.
 */
using UnityEngine;
using System;
using System.Collections.Generic; 
using System.Xml;

public class Linguist : MonoBehaviour
{
	private static Linguist inst;
	public static Linguist Inst
	{
		get
		{
			// Found once by a scene search and then cached; if none exists, an error is logged and
			// null is returned, so every later access repeats the search.
			if (inst == null)
			{
				inst = (Linguist)FindObjectOfType(typeof(Linguist));
				if (inst == null)
				{
					Debug.LogError("An instance of " + typeof(Linguist) + " is needed in the scene, but there is none.");
				}
			}

			return inst;
		}
	}
	
	/// <summary>
	/// Outer key is the string id and inner key the language; an id may map to only some of the
	/// languages.
	/// </summary>
	private Dictionary<StringUID, Dictionary<LanguageUID, string>> dictionary;

    /// <summary>
    /// Until SetLanguage is called this holds the enum's default value.
    /// </summary>
    public LanguageUID currentLanguage
    {
		get;
		private set;
    }

	void Awake()
	{
		InitializeDictionary();
	}

	void InitializeDictionary()
	{
		dictionary = new Dictionary<StringUID, Dictionary<LanguageUID, string>>();

		TextAsset dictionaryData = Resources.Load<TextAsset>("Text/StringDictionary");

		XmlDocument xmlDoc = new XmlDocument();
		// A null resolver keeps the parser from fetching external entities or DTDs.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(dictionaryData.text); 

		XmlNode dictionaryNode = xmlDoc.SelectSingleNode("DICTIONARY");

		foreach (XmlNode variableNode in dictionaryNode.ChildNodes)
		{
			if (variableNode.GetType() == typeof(XmlComment)) // Ignore comments
			{
				continue;
			}

			if (!Enum.IsDefined(typeof(StringUID), variableNode.Name))
			{
				Debug.LogWarning(string.Format("<{0}> StringUID {1} specified in the stringTable is an invalid StringUID enum value. Ignoring.", typeof(Linguist), variableNode.Name));

				continue;
			}

			StringUID addedVariable = (StringUID) Enum.Parse(typeof(StringUID), variableNode.Name);

			if (dictionary.ContainsKey(addedVariable))
			{
				Debug.LogWarning(string.Format("<{0}> StringUID {1} specified in the stringTable is already defined. Ignoring.", typeof(Linguist), variableNode.Name));

				continue;
			}

			// The entry is created before its languages are read, so an id with no valid language
			// children still takes the key, and a later duplicate of that id is rejected.
			dictionary.Add(addedVariable, new Dictionary<LanguageUID, string>());

			foreach (XmlNode languageNode in variableNode)
			{
				if (languageNode.GetType() == typeof(XmlComment)) // Ignore comments
				{
					continue;
				}

				if (!Enum.IsDefined(typeof(LanguageUID), languageNode.Name))
				{
					Debug.LogWarning(string.Format("<{0}> LanguageUID {1} specified in the stringTable for variable {2} is an invalid LanguageUID enum value. Ignoring.", typeof(Linguist), languageNode.Name, Enum.GetName(typeof(StringUID), addedVariable)));

					continue;
				}

				LanguageUID addedLanguage = (LanguageUID) Enum.Parse(typeof(LanguageUID), languageNode.Name);

				if (dictionary[addedVariable].ContainsKey(addedLanguage))
				{
					Debug.LogWarning(string.Format("<{0}> LanguageUID {1} specified in the stringTable for variable {2} is already defined. Ignoring.", typeof(Linguist), languageNode.Name, Enum.GetName(typeof(StringUID), addedVariable)));

					continue;
				}

				dictionary[addedVariable].Add(addedLanguage, languageNode.InnerText);
			}
		}
	}

    public string GetString(StringUID stringUID)
    {
		return GetString(stringUID, currentLanguage);
    }

	/// <summary>
	/// The indexers throw KeyNotFoundException when the id or the language is not in the table.
	/// </summary>
	public string GetString(StringUID stringUID, LanguageUID languageUID)
	{
		return dictionary[stringUID][languageUID];
	}

	public void SetLanguage(LanguageUID languageUID)
	{
		this.currentLanguage = languageUID;
	}
}
