/*
 * Runs one play session of a block-stepping game as a scene-wide singleton. Awake restores the
 * saved cat and mode. Start has the selected mode component lay out the first blocks, then waits
 * until TapToStart moves gState out of READY before it starts the gauge, the per-frame input and
 * the cat's trail. During play, mode code reports Success or Death, and GameOver stops input,
 * saves gems and leads on to the ending, gacha and ad screens. uiState drives back-key handling in
 * Update, and each restart, mode change or summoned cat takes effect by reloading the active scene
 * with values saved through csData.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class csGameManager : MonoBehaviour {

	public enum GAME_STATE{READY, IDLE, OVER}
	public enum UI_STATE{WAIT, QUIT, SETTING, SHOP, PLAY, END, SUMMON, NOTHING, MODE}
	/// <summary>
	/// The stored mode integer is cast straight to this enum, so the order sets the saved values:
	/// JUMP=0 through CIRCLE=4.
	/// </summary>
	public enum MODE{JUMP, ZIGZAG, STEP_BACK, MEMORY, CIRCLE}

	public GAME_STATE gState = GAME_STATE.READY;
	public UI_STATE uiState = UI_STATE.WAIT;
	public MODE mode = MODE.JUMP;
	
	public Transform charaHolder;
	
	public GameObject leftAnchorGo, rightAnchorGo;
	public GameObject centerGo, selectGo, endingGo, newGo, summonGo, reviewGo, warnGo;
	
	public UILabel recordlbl, gemLbl, curLbl, bestLbl, prizeToGoLbl, awardLbl, payLbl;
	
	public UILabel[] modeLbls;
	
	public csModeJump modeJump;
	public csModeMemory modeMemory;
	public csModeZigzag modeZigzag;
	public csModeBackStep modeStepBack;
	public csModeCircle modeCircle;
	
	public SmoothFollow followCam;
	
	private BetterList<int> heightList = new BetterList<int>();
	public BetterList<int> LocInfoList{
		get{ return locInfoList; }
		set{ locInfoList = value; }
	}
	/// <summary>
	/// AddGem reads and removes the head on every Success. A head value of 1 pairs with the head of
	/// gemList, so the two lists must stay in the same order.
	/// </summary>
	private BetterList<int> locInfoList = new BetterList<int>();
	
	public BetterList<GameObject> GemList{
		get{ return gemList; }
		set{ gemList = value; }
	}
	private BetterList<GameObject> gemList = new BetterList<GameObject>();
	public BetterList<GameObject> BlockList{
		get{ return blockList; }
		set{ blockList = value; }
	}
	private BetterList<GameObject> blockList = new BetterList<GameObject>();
	
	/// <summary>
	/// preBlock is the number of blocks Start builds. It is read only after the mode's Preset has
	/// run, and GetNextRow also uses it.
	/// </summary>
	private int row, height, preBlock;
	
	[HideInInspector] public Vector3 nextVec = Vector3.zero;
	
	/// <summary>
	/// Index of the selected cat. It picks the Cats/cat and trail prefabs and is changed by SetID
	/// and SummonGo. Only Go saves it.
	/// </summary>
	private ObscuredInt lastID;
	private ObscuredInt record;
	/// <summary>
	/// Holds the cat chosen in SummonBar until SummonGo makes it the selection.
	/// </summary>
	private ObscuredInt casheSummon;
	
	/// <summary>
	/// Setting Record also refreshes the on-screen score label.
	/// </summary>
	public int Record
	{
		get{ return record; }
		set
		{
			record = value;
			recordlbl.text = record.ToString();
		}
	}

	public int Row { get { return row; } set { row = value; } }
	public int Height { get { return height; } set { height = value; } }
	public int PreBlock { get { return preBlock; } set { preBlock = value; } }
	public float GridSize { get { return gridSize; } }
	public csGaugeManager Guage { get { return guageSc; } }
	public BetterList<int> HeightList { get { return heightList; } set { heightList = value; } }
	
	[HideInInspector] public csUnit unitSc;
	[HideInInspector] public csSoundManager sfxSc;
	private csGaugeManager guageSc;
	
	private readonly LeanTweenType uiType = LeanTweenType.easeSpring;
	
	private bool quit = false, isClicked = false;
	
	/// <summary>
	/// addTime is added to the gauge on each Success. GameOver also uses it as the 0.2 threshold
	/// for its review-prompt roll.
	/// </summary>
	private const float gridSize = 0.3f, easeTime = 0.5f, addTime = 0.2f;
	private const string tickStr = "Tick", gemStr = "Gem";
	
	private static csGameManager inst;
	public static csGameManager Inst { get { return inst; } }
	
	/// <summary>
	/// The saved cat index picks the prefab to spawn; for example, index 3 loads Cats/cat3. The
	/// follow camera then targets the spawned unit.
	/// </summary>
	void Awake()
	{
		inst = this;
		
		sfxSc = GetComponent<csSoundManager>();
		guageSc = GetComponent<csGaugeManager>();
		
		lastID = csData.Inst.GetInt(csWords.LAST_CHAR);
		
		GameObject unitGo = Instantiate(Resources.Load("Cats/cat"+lastID)) as GameObject;
		unitSc = unitGo.GetComponent<csUnit>();
		followCam.target = unitSc.transform;
		
		mode = (MODE)csData.Inst.GetInt(csWords.MODE);
		
		DisplayChara();
	}
	
	/// <summary>
	/// Runs as a coroutine so it can hold after setup until the player taps to start.
	/// </summary>
	IEnumerator Start()
	{
		PayInfo();
		
		GemUpdate();
		
		switch (mode)
		{	
			case MODE.JUMP: modeJump.Preset(); break;
			case MODE.ZIGZAG: modeZigzag.Preset(); break;
			case MODE.STEP_BACK: modeStepBack.Preset(); break;
			case MODE.MEMORY: modeMemory.Preset(); break;
			case MODE.CIRCLE: modeCircle.Preset(); break;
		}
		
		// preBlock is read here, after Preset, so any value the mode sets during Preset sets how
		// many blocks are built up front.
		for (int i=0; i<preBlock; i++)
		CreateBlock();
		
		// Yields each frame until TapToStart sets gState to IDLE.
		while (gState == GAME_STATE.READY)
		{
			yield return null;
		}
		
		// Only these three modes get the countdown gauge. STEP_BACK and CIRCLE start no timer
		// here.
		if (mode == MODE.JUMP || mode == MODE.ZIGZAG || mode == MODE.MEMORY)
		guageSc.StartCoroutine("GuageUpdate");
		
		StartCoroutine("InputManager");
		
		// The trail prefab matches the cat index and is attached at the origin of the object
		// tagged Tail.
		GameObject tail = GameObject.FindGameObjectWithTag("Tail");
		GameObject trail = Instantiate(Resources.Load("trail"+lastID)) as GameObject;
		
		trail.transform.parent = tail.transform;
		trail.transform.localPosition = Vector3.zero;
	}
	private const string setLabelStr = "SetLabel";
	
	/// <summary>
	/// The buy label gets the store's localized price for the first consumable product only once
	/// csPay reports it is initialized. Otherwise it shows the bare buy text.
	/// </summary>
	void PayInfo()
	{
		if (csPay.Inst.isInited)
			payLbl.text = Linguist.Inst.GetString(StringUID.BUY)+"\r\n"+AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(csPay.Inst.consumableProductID[0]).LocalizedPrice;
		else
			payLbl.text = Linguist.Inst.GetString(StringUID.BUY)+"\r\n";
	}

	/// <summary>
	/// Lays out the children named " (i)" in a row 100 units apart and renames each to its index.
	/// The clip region is then centred on the selected cat. For example, with 8 cats and lastID 3,
	/// the region is 700 wide, the clip offset is 300 and the holder moves to x = -300. A child
	/// must exist for every index below NumOfChara.
	/// </summary>
	void DisplayChara()
	{
		float dist = 100;
		float x = 0;
		
		Transform[] findTfs = new Transform[csData.Inst.NumOfChara];
		
		for (int i=0; i<findTfs.Length; i++)
		{
			Transform findTf = charaHolder.FindChild(" ("+i+")");
			if (findTf)
				findTfs[i] = findTf;
		}
		
		for (int i=0; i<csData.Inst.NumOfChara; i++)
		{
			Transform charaTf = findTfs[i];
			charaTf.localPosition = new Vector3(x, 0, 0);
			charaTf.name = i.ToString();

			x += dist;
		}
		
		UIPanel panel = charaHolder.GetComponent<UIPanel>();
		panel.baseClipRegion = new Vector4(0, 0, (csData.Inst.NumOfChara-1)*dist, 100);
		panel.clipOffset = new Vector2(lastID*dist, 0);

		charaHolder.localPosition = new Vector3(lastID*-dist, 0, -100);
	}

	public void GemUpdate()
	{
		gemLbl.text = csData.Inst.Gem.ToString();
	}

	/// <summary>
	/// CIRCLE has no case here, so no blocks are built through this method in that mode.
	/// </summary>
	void CreateBlock()
	{
		switch (mode)
		{
			case MODE.JUMP: modeJump.CreateBlock(); break;
			case MODE.ZIGZAG: modeZigzag.CreateBlock(); break;
			case MODE.STEP_BACK: modeStepBack.CreateBlock(); break;
			case MODE.MEMORY: modeMemory.CreateBlock(); break;
		}
	}
	
	/// <summary>
	/// Forwards input to the active mode once per frame until GameOver's StopAllCoroutines ends it.
	/// CIRCLE gets no input from this loop.
	/// </summary>
	IEnumerator InputManager()
	{
		while (true)
		{
			switch (mode)
			{	
				case MODE.JUMP: modeJump.ModeInput(); break;
				case MODE.ZIGZAG: modeZigzag.ModeInput(); break;
				case MODE.STEP_BACK: modeStepBack.ModeInput(); break;
				case MODE.MEMORY: modeMemory.ModeInput(); break;
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Called by mode code when the player lands a step. It flashes the gauge, adds 0.2 s (capped
	/// at 30), scores a point, builds the next block, and then consumes the head entries for the
	/// block just passed.
	/// </summary>
	public void Success()
	{
		guageSc.StartCoroutine(tickStr);
		guageSc.CurTime += addTime;
		Record++;
		
		CreateBlock();
		heightList.Remove(heightList[0]);
		AddGem();
	}
	
	/// <summary>
	/// Converts a world point half a unit above the target into the main camera's viewport, then
	/// into the UI camera's world space, with z flattened to 0. A pooled HUD label is placed there
	/// and told the score through SetLabel.
	/// </summary>
	public void HUDUpdate(Vector3 pos, int score)
	{
		pos = Camera.main.WorldToViewportPoint(pos + Vector3.up*0.5f);
		pos = UICamera.mainCamera.ViewportToWorldPoint(pos);
		pos.z = 0;
		
		Transform hudTf = csObjectPool.Inst.GetHUD();
		hudTf.position = pos;
		
		hudTf.gameObject.SetActive(true);
		hudTf.SendMessage(setLabelStr, score, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The main camera is detached from its parent before the game-over flow runs.
	/// </summary>
	public void Death()
	{
		CamParentNull();
		
		GameOver();
		
		sfxSc.PlaySound(8, false, 1);
	}
	
	/// <summary>
	/// A head value of 1 means a gem sits on the block just passed. The gem object is told to play
	/// its pickup through the Gem message, and both heads are then dropped.
	/// </summary>
	public void AddGem()
	{
		if (locInfoList[0] == 1)
		{
			sfxSc.PlaySound(9, false, 1);
			
			// The count is only held in csData memory here. GameOver writes it to storage.
			csData.Inst.Gem += 1;
			gemList[0].SendMessage(gemStr, SendMessageOptions.DontRequireReceiver);
			gemList.Remove(gemList[0]);
		}
		
		locInfoList.Remove(locInfoList[0]);
	}
	
	void CamParentNull()
	{
		GameObject.FindWithTag("MainCamera").transform.parent = null;
	}
	
	/// <summary>
	/// Slides the main and left panels down off screen. Update's SHOP branch slides them back on
	/// the back key.
	/// </summary>
	public void ShopBtn()
	{
		sfxSc.PlaySound(0, false, 1);
		
		uiState = UI_STATE.SHOP;
		
		LeanTween.moveLocalY(centerGo, -2000, easeTime).setEase(uiType);
		LeanTween.moveLocalY(leftAnchorGo, -2000, easeTime).setEase(uiType);
	}

	/// <summary>
	/// Called from the character list. The select button slides in only when the cat at this index
	/// is unlocked, which gates BuyCat and Go on the new choice.
	/// </summary>
	public void SetID(int id)
	{
		sfxSc.PlaySound(0, false, 1);
		
		lastID = id;
		
		if (csData.Inst.GetBool(csWords.IS_CHARA_UNLOCKED+lastID))
			LeanTween.moveLocalX(selectGo, 0, easeTime * 0.5f).setEase(uiType);
		else
			LeanTween.moveLocalX(selectGo, -2000, easeTime * 0.5f).setEase(uiType);
	}

	/// <summary>
	/// Reached from Death or from the gauge running out. It stops play, saves gems and shows either
	/// the gacha panel or the review prompt, then schedules the ad or ending screen one second
	/// later.
	/// </summary>
	public void GameOver()
	{
		csGooglePlusButton.Inst.ShowBtn();
		
		// StopAllCoroutines ends InputManager and Start on this object only. The gauge coroutine
		// runs on csGaugeManager, so it is stopped by name separately.
		StopAllCoroutines();
		guageSc.StopCoroutine("GuageUpdate");
		
		endingGo.SetActive(true);
	
		csData.Inst.Set(csWords.GEM, csData.Inst.Gem);
		followCam.Stop();
		
		switch (mode)
		{
			case MODE.JUMP: modeJump.GameOver(); break;
			case MODE.ZIGZAG: modeZigzag.GameOver(); break;
			case MODE.STEP_BACK: modeStepBack.GameOver(); break;
			case MODE.MEMORY: modeMemory.GameOver(); break;
		}
		
		if (csData.Inst.isReviewed)
			PrizeActivate();
		else
		{
			// Until the player has reviewed, a roll below 0.2 (about one game in five) shows the
			// review prompt instead of the gacha panel.
			float rnd = Random.Range(0f, 1f);
			
			if (rnd >= addTime)
			PrizeActivate();
			else
			reviewGo.SetActive(true);
		}
		
		Invoke("GameOver2", 1);
	}
	
	/// <summary>
	/// Skips the ad when ad popups are removed or there is no network. It shows an interstitial at
	/// most once per 180 seconds of Time.time, tracked in csData.adTime. When the ad is shown, this
	/// method does not tween in the ending screen.
	/// </summary>
	void GameOver2()
	{
		if (csData.Inst.GetBool(csWords.AD_POPUP_REMOVED) || Application.internetReachability == NetworkReachability.NotReachable)
		ShowGameOverScreen();
		else
		{
			if (Time.time - csData.Inst.adTime > 180)
			{
				csData.Inst.adTime = Time.time;
				csAdmobManager.Inst.ShowInterstitialAd();
			}
			else
			ShowGameOverScreen();
		}
	}
	
	/// <summary>
	/// uiState becomes END only once the tween finishes, so the back key cannot restart the game
	/// while the screen is still sliding in.
	/// </summary>
	public void ShowGameOverScreen()
	{
		LeanTween.moveLocalY(endingGo, 0, easeTime).setEase(uiType).setOnComplete(SetEnd);
		recordlbl.text = string.Empty;
	}
	
	void SetEnd()
	{
		uiState = UI_STATE.END;
	}
	
	/// <summary>
	/// With 7 gems and a price of 20, the label reads 7/20 (in English or Korean word order). At 20
	/// or more, it shows the gacha text.
	/// </summary>
	public void PrizeActivate()
	{
		reviewGo.SetActive(false);
		summonGo.SetActive(true);
		
		if (csData.Inst.Gem >= csData.Inst.PrizePrice)
			prizeToGoLbl.text = Linguist.Inst.GetString(StringUID.GACHA);
		else
			prizeToGoLbl.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? csData.Inst.Gem.ToString()+"/"+csData.Inst.PrizePrice.ToString()+" to Gacha" : "뽑기까지 "+csData.Inst.Gem.ToString()+"/"+csData.Inst.PrizePrice.ToString();
	}
	
	/// <summary>
	/// Saves the current cat choice and reloads the scene, so Awake spawns that cat.
	/// </summary>
	public void Go() //retry
	{
		csData.Inst.Set(csWords.LAST_CHAR, lastID);
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}
	
	/// <summary>
	/// Reloads the scene without saving lastID, so the previously saved cat comes back.
	/// </summary>
	public void OverGo() //retry
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}
	
	/// <summary>
	/// Handles the Android back key and the on-screen back button, which sets quit, according to
	/// the current UI_STATE. Each menu state returns to WAIT, WAIT opens the quit panel, SUMMON
	/// returns to the ending, and END restarts.
	/// </summary>
	void Update()
	{
		switch (uiState)
		{
			case UI_STATE.END:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				Go();
			break;
			
			case UI_STATE.WAIT:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				{
					sfxSc.PlaySound(1, false, 1);
					
					quit = false;
					uiState = UI_STATE.QUIT;

					Debug.Log(csData.Inst.GetBool(csWords.NEVER_SHOW_AGAIN));
					// The quit warning is shown unless the player has ticked never-show-again
					// through OnNeverShowAgain.
					warnGo.SetActive(!csData.Inst.GetBool(csWords.NEVER_SHOW_AGAIN));
					
					LeanTween.moveLocalY(centerGo, 4000, easeTime).setEase(uiType);
					LeanTween.moveLocalY(leftAnchorGo, -2000, easeTime).setEase(uiType);
				}
			break;
			
			case UI_STATE.QUIT:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				{
					sfxSc.PlaySound(1, false, 1);
					
					quit = false;
					uiState = UI_STATE.WAIT;

					LeanTween.moveLocalY(centerGo, 0, easeTime).setEase(uiType);
					LeanTween.moveLocalY(leftAnchorGo, 0, easeTime).setEase(uiType);
				}
			break;
			
			case UI_STATE.SETTING:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				{
					sfxSc.PlaySound(1, false, 1);
					
					quit = false;
					uiState = UI_STATE.WAIT;
					
					LeanTween.moveLocalY(centerGo, 0, easeTime).setEase(uiType);
					LeanTween.moveLocalY(leftAnchorGo, 0, easeTime).setEase(uiType);
				}
			break;
			
			case UI_STATE.SHOP:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				{
					sfxSc.PlaySound(1, false, 1);
					
					quit = false;
					uiState = UI_STATE.WAIT;
					
					LeanTween.moveLocalY(centerGo, 0, easeTime).setEase(uiType);
					LeanTween.moveLocalY(leftAnchorGo, 0, easeTime).setEase(uiType);
				}
			break;
			
			case UI_STATE.MODE:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				{
					sfxSc.PlaySound(1, false, 1);
					
					quit = false;
					uiState = UI_STATE.WAIT;
					
					LeanTween.moveLocalY(centerGo, 0, easeTime).setEase(uiType);
					LeanTween.moveLocalY(leftAnchorGo, 0, easeTime).setEase(uiType);
				}
			break;
			
			// Closing the summon view brings back the ending panel and hides the cat object that
			// SummonBar tagged Summon.
			case UI_STATE.SUMMON:
				if (Input.GetKeyDown(KeyCode.Escape) || quit)
				{
					sfxSc.PlaySound(1, false, 1);
					
					quit = false;
					uiState = UI_STATE.END;
					
					LeanTween.moveLocalY(leftAnchorGo, 0, easeTime).setEase(uiType);
					LeanTween.moveLocalX(endingGo, 0, easeTime * 0.5f).setEase(uiType);
					
					GameObject summon = GameObject.FindWithTag("Summon");
					summon.SetActive(false);
				}
			break;
		}
	}
	
	/// <summary>
	/// Works only from the WAIT screen. Setting gState to IDLE releases the wait loop in Start.
	/// </summary>
	public void TapToStart(GameObject go)
	{
		if (uiState != UI_STATE.WAIT)
		return;
		
		sfxSc.PlaySound(0, false, 1);
		
		uiState = UI_STATE.PLAY;
		
		// Memory is cleared once, before play begins.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		
		// After the title panel slides away, Play deactivates the tapped object, which is passed
		// through as the completion parameter.
		LeanTween.moveLocalX(centerGo, 2000, easeTime).setEase(uiType).setOnComplete(Play).setOnCompleteParam(go);
		
		gState = GAME_STATE.IDLE;
	}
	
	void Play(object obj)
	{
		(obj as GameObject).SetActive(false);
	}
	
	/// <summary>
	/// Does nothing below the price. Otherwise it spends and saves the gems at once, before the
	/// animation starts.
	/// </summary>
	public void SummonBtn()
	{
		if (csData.Inst.Gem < csData.Inst.PrizePrice)
		return;
		
		sfxSc.PlaySound(0, false, 1);
		csData.Inst.Gem -= csData.Inst.PrizePrice;
		csData.Inst.Set(csWords.GEM, csData.Inst.Gem);
		
		// NOTHING has no branch in Update, so back input is ignored during the summon animation.
		uiState = UI_STATE.NOTHING;
		
		LeanTween.moveLocalY(leftAnchorGo, -2000, easeTime).setEase(uiType);
		LeanTween.moveLocalX(endingGo, 2000, easeTime * 0.5f).setEase(uiType).setOnComplete(Summon);
	}
	
	/// <summary>
	/// Hides the player's cat and plays a pooled particle one unit in front of the camera. It then
	/// hands over to SummonBar after 0.5 s.
	/// </summary>
	void Summon()
	{
		sfxSc.PlaySound(3, false, 1);
		
		unitSc.gameObject.SetActive(false);
		
		Camera mainCamera = Camera.main;
		Vector3 camCenter = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f));
		
		Transform particleTf = csObjectPool.Inst.GetParticle(0);
		particleTf.parent = mainCamera.transform;
		particleTf.position = camCenter;
		particleTf.localPosition = Vector3.forward;
		
		particleTf.gameObject.SetActive(true);
		
		Invoke("SummonBar", 0.5f);
	}
	
	/// <summary>
	/// Draws a tier, then a cat within the tier. rnd 0.55 falls in the 0.4–0.7 band and picks cat 4
	/// or 5; overall the chances are 40% for cats 0–3, 30% for 4–5, 20% for 6 and 10% for 7.
	/// </summary>
	void SummonBar()
	{
		uiState = UI_STATE.SUMMON;
		
		int[] rndCat = new int[0];
		float rnd = Random.Range(0f, 1f);
		
		if (rnd < 0.4f)
		rndCat = new int[] { 0, 1, 2, 3 };
		else if (rnd < 0.7f)
		rndCat = new int[] { 4, 5 };
		else if (rnd < 0.9f)
		rndCat = new int[] { 6 };
		else
		rndCat = new int[] { 7 };
		
		// The integer overload of Random.Range excludes the upper bound, so the index stays inside
		// rndCat.
		rnd = Random.Range(0, rndCat.Length);
		casheSummon = rndCat[(int)rnd];
		// The unlock is saved right away, even if the player never selects the cat.
		csData.Inst.Set(csWords.IS_CHARA_UNLOCKED+casheSummon, true);

		Camera mainCamera = Camera.main;
		Vector3 camCenter = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f));
		
		GameObject sumCatGo = Instantiate(Resources.Load("Cats/cat"+casheSummon)) as GameObject;
		
		Transform catTf = sumCatGo.transform;
		
		catTf.parent = mainCamera.transform;
		catTf.position = camCenter;
		catTf.localPosition = Vector3.forward;
		
		catTf.gameObject.SetActive(true);
		
		// The tag lets Update's SUMMON branch find and hide this object.
		sumCatGo.tag = "Summon";
		
		// Turns the cat model half a turn so it faces the camera.
		catTf = catTf.FindChild("cu_cat");
		catTf.localEulerAngles = Vector3.up*180;
		
		LeanTween.moveLocalX(endingGo, 4000, easeTime * 0.5f).setEase(uiType);
	}
	
	/// <summary>
	/// Makes the summoned cat the selection and restarts with it saved.
	/// </summary>
	public void SummonGo()
	{
		lastID = casheSummon;
		Go();
	}

	public void Quit()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Sets a flag that the next Update treats like a back-key press.
	/// </summary>
	public void BackBtn()
	{
		quit = true;
	}

	/// <summary>
	/// Unlike the other panel buttons, this one plays no click sound.
	/// </summary>
	public void SettingBtn()
	{
		uiState = UI_STATE.SETTING;
		
		LeanTween.moveLocalY(centerGo, 2000, easeTime).setEase(uiType);
		LeanTween.moveLocalY(leftAnchorGo, -2000, easeTime).setEase(uiType);
	}

	/// <summary>
	/// Fills the four mode labels with the modes other than the current one. Each label's object
	/// name is set to that mode's enum number, which ModeSelect parses; for example, from MEMORY
	/// the labels name 0, 1, 2 and 4.
	/// </summary>
	public void ModeBtn()
	{
		sfxSc.PlaySound(0, false, 1);
		
		uiState = UI_STATE.MODE;
		
		switch (mode)
		{
			case MODE.JUMP: 
				modeLbls[0].text = Linguist.Inst.GetString(StringUID.MODE_ZIGZAG);
				modeLbls[0].name = "1";
				
				modeLbls[1].text = Linguist.Inst.GetString(StringUID.MODE_STEP_BACK);
				modeLbls[1].name = "2";
				
				modeLbls[2].text = Linguist.Inst.GetString(StringUID.MEMORY);
				modeLbls[2].name = "3";
				
				modeLbls[3].text = Linguist.Inst.GetString(StringUID.CIRCLE);
				modeLbls[3].name = "4";
			break;
			
			case MODE.ZIGZAG:
				modeLbls[0].text = Linguist.Inst.GetString(StringUID.MODE_JUMP);
				modeLbls[0].name = "0";
				
				modeLbls[1].text = Linguist.Inst.GetString(StringUID.MODE_STEP_BACK);
				modeLbls[1].name = "2";
				
				modeLbls[2].text = Linguist.Inst.GetString(StringUID.MEMORY);
				modeLbls[2].name = "3";
				
				modeLbls[3].text = Linguist.Inst.GetString(StringUID.CIRCLE);
				modeLbls[3].name = "4";
			break;
			
			case MODE.STEP_BACK: 
				modeLbls[0].text = Linguist.Inst.GetString(StringUID.MODE_JUMP);
				modeLbls[0].name = "0";
				
				modeLbls[1].text = Linguist.Inst.GetString(StringUID.MODE_ZIGZAG);
				modeLbls[1].name = "1";
				
				modeLbls[2].text = Linguist.Inst.GetString(StringUID.MEMORY);
				modeLbls[2].name = "3";
				
				modeLbls[3].text = Linguist.Inst.GetString(StringUID.CIRCLE);
				modeLbls[3].name = "4";
			break;
			
			case MODE.MEMORY: 
				modeLbls[0].text = Linguist.Inst.GetString(StringUID.MODE_JUMP);
				modeLbls[0].name = "0";
				
				modeLbls[1].text = Linguist.Inst.GetString(StringUID.MODE_ZIGZAG);
				modeLbls[1].name = "1";
				
				modeLbls[2].text = Linguist.Inst.GetString(StringUID.MODE_STEP_BACK);
				modeLbls[2].name = "2";
				
				modeLbls[3].text = Linguist.Inst.GetString(StringUID.CIRCLE);
				modeLbls[3].name = "4";
			break;
			
			case MODE.CIRCLE: 
				modeLbls[0].text = Linguist.Inst.GetString(StringUID.MODE_JUMP);
				modeLbls[0].name = "0";
				
				modeLbls[1].text = Linguist.Inst.GetString(StringUID.MODE_ZIGZAG);
				modeLbls[1].name = "1";
				
				modeLbls[2].text = Linguist.Inst.GetString(StringUID.MODE_STEP_BACK);
				modeLbls[2].name = "2";
				
				modeLbls[3].text = Linguist.Inst.GetString(StringUID.MEMORY);
				modeLbls[3].name = "3";
			break;
		}
		
		LeanTween.moveLocalY(centerGo, -4000, easeTime).setEase(uiType);
		LeanTween.moveLocalY(leftAnchorGo, -2000, easeTime).setEase(uiType);
	}

	/// <summary>
	/// The tapped label's name must be an integer string set by ModeBtn. It is saved as the mode,
	/// and the scene reloads so Awake picks it up.
	/// </summary>
	public void ModeSelect(GameObject go)
	{
		int num = int.Parse(go.name);
		csData.Inst.Set(csWords.MODE, num);
		
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// Slides the award label in, and ReturnAward slides it back out 1.5 s later.
	/// </summary>
	public void DisplayAward(int amount)
	{
		sfxSc.PlaySound(2, false, 1);
		
		awardLbl.text = amount.ToString();
		
		LeanTween.moveLocalY(awardLbl.gameObject, 0, easeTime).setEase(uiType);
		Invoke("ReturnAward", 1.5f);
	}
	
	void ReturnAward()
	{
		LeanTween.moveLocalY(awardLbl.gameObject, 1000, easeTime).setEase(uiType);
	}
	
	/// <summary>
	/// Tries Unity Ads first, then Vungle. If neither has an ad ready, it shows an Android toast
	/// with a message from csInfo.
	/// </summary>
	public void ShowAd()
	{
		if (csUnityAdManager.GetReadyToUnityAD())
		csUnityAdManager.ShowUnityAd();
		else if (csVungleManager.GetReadyToVungle())
		csVungleManager.ShowVungleAD();
		else
		{
			string noti = csInfo.Inst.GetReadyToAD();
			Debug.Log(noti);
			AndroidToast.ShowToastNotification(noti);
		}
	}

	public void ShowLeaderboard()
	{
		sfxSc.PlaySound(0, false, 1);
		
		csGooglePlay.Inst.ShowLeaderBoards();
	}

	/// <summary>
	/// Marks the game as reviewed, so from then on GameOver always goes straight to the gacha
	/// panel.
	/// </summary>
	public void RateBtn()
	{
		sfxSc.PlaySound(0, false, 1);
		
		csData.Inst.Set(csWords.RATE, true);
		csData.Inst.isReviewed = true;
		
		Application.OpenURL("market://details?id="+csInfo.Inst.PKGName);
	}

	public void OnNeverShowAgain(bool boolean)
	{
		sfxSc.PlaySound(0, false, 1);
		
		csData.Inst.Set(csWords.NEVER_SHOW_AGAIN, boolean);
	}

	/// <summary>
	/// Starts a purchase for the currently selected cat index. If the store is not initialized, it
	/// only plays a different sound.
	/// </summary>
	public void BuyCat()
	{
		if (csPay.Inst.isInited)
		{
			sfxSc.PlaySound(0, false, 1);
			
			csPay.Inst.BuyCash(lastID);
		}
		else
		sfxSc.PlaySound(10, false, 1);
	}

	/// <summary>
	/// With row 10 and preBlock 5, this returns (10 - 4) * 0.3 = 1.8.
	/// </summary>
	public float GetNextRow()
	{
		return (row-(preBlock-1))*gridSize;
	}
}
