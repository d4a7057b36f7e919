/*
 * Keeps settings and the gem count in encrypted preference storage and survives scene loads. Awake
 * sets the encryption key, picks Korean or English from the system language and runs one-time
 * migrations. Start then loads the gem count and the review and mute flags into fields. Other code
 * reads and writes through Inst and the typed Set and Get methods.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public class csData : MonoBehaviour 
{
    private static csData inst;
    public static ObscuredFloat gemChance = 0.015f;

    [HideInInspector]
    public bool 
        isReviewed, isSFXMute,
        isMscMute;
    [HideInInspector]
    public float adTime;

    private ObscuredInt gem;
    private ObscuredInt prizePrice = 100;
    private ObscuredInt numOfChara = 8;

    public static csData Inst
    {
        // Searches the scene when Inst is read before Awake has assigned the instance.
        get
        {
            if (inst == null)
            {
                inst = FindObjectOfType<csData>();
            }
            return inst;
        }
    }

    public int Gem
    {
        get { return gem; }
        // Changes only the in-memory count and calls GemUpdate when a game manager exists; saving
        // the count needs a separate Set call with the gem key.
        set
        {
            gem = value;
            if (csGameManager.Inst)
            {
                csGameManager.Inst.GemUpdate();
            }
        }
    }

    public int PrizePrice { get { return prizePrice; } }
    public int NumOfChara { get { return numOfChara; } }

    void Awake()
    {
        inst = this;
        DontDestroyOnLoad(gameObject);

        // The key is read, and created from the device identifier when it reads as empty, before
        // CryptoKey is set. Every later preference access in Awake therefore uses this key.
        string key = GetString(csWords.CRYPTO);
        if (key.Equals(string.Empty))
        {
            key = SystemInfo.deviceUniqueIdentifier;
            Set(csWords.CRYPTO, key);
        }
        ObscuredPrefs.CryptoKey = key; 

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            Linguist.Inst.SetLanguage(LanguageUID.KOREAN);
        }
        else
        {
            Linguist.Inst.SetLanguage(LanguageUID.ENGLISH);
        }

        // Migrations run in sequence: a fresh install goes from 0 to 1 through Default and then
        // straight from 1 to 2 through Default1, while a stored 1 runs only Default1.
        if (GetInt("INITIALIZE") == 0)
        {
            Set("INITIALIZE", 1);
            Default();
        }

        /** 2.3.0 업데이트시 변경 */
        if (GetInt("INITIALIZE") == 1)
        {
            Set("INITIALIZE", 2);
            Default1();
        }            
    }

    // Use this for initialization
    void Start()
    {
        gem = GetInt(csWords.GEM);
        isReviewed = GetBool(csWords.RATE);
        isSFXMute = GetBool(csWords.SFX);
        isMscMute = GetBool(csWords.MUSIC);
    }

    private void Default()
    {
        Set(csWords.IS_CHARA_UNLOCKED + 0, true);
    }

    /** ver2.3.0을 위해 초기화 */
    private void Default1()
    {
        // Adds 100 gems for each unlocked character in slots 1 to 39, plus 7, then saves the total
        // and resets the last character to slot 0. For example, three unlocked slots add 307 to
        // the stored count.
        gem = GetInt(csWords.GEM);

        for (int i = 0; i < 40; i++)
        {
            if (i == 0)
                continue;

            if (GetBool(csWords.IS_CHARA_UNLOCKED + i))
                gem = gem + 100;
        }
        gem = gem + 7;
        Set(csWords.GEM, gem);
        Set(csWords.LAST_CHAR, 0);
    }

    #region Save, Load
    public void Set(string key, int value)
    {
        ObscuredPrefs.SetInt(key, value);
    }

    public void Set(string key, string value)
    {
        ObscuredPrefs.SetString(key, value);
    }

    public void Set(string key, float value)
    {
        ObscuredPrefs.SetFloat(key, value);
    }

    public void Set(string key, bool boolean)
    {
        ObscuredPrefs.SetBool(key, boolean);
    }

    public int GetInt(string key)
    {
        return ObscuredPrefs.GetInt(key);
    }

    public float GetFloat(string key)
    {
        return ObscuredPrefs.GetFloat(key);
    }

    public string GetString(string key)
    {
        return ObscuredPrefs.GetString(key);
    }

    public bool GetBool(string key)
    {
        return ObscuredPrefs.GetBool(key);
    }

    public void Delete(string key)
    {
        ObscuredPrefs.DeleteKey(key);
    }
    #endregion
}
