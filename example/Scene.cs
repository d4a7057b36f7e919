// Scene 0, built in code as the Unity scene would hold it: the prefabs under Resources, the objects and
// every wired field. Art is a blank placeholder: the objects have no meshes or sprites.
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The screen-wide object that TapToStart is given, and hides.
	/// </summary>
	public static GameObject tapGo;

	public const string PKGName = "com.example.cathop";

	/// <summary>
	/// Program registers this as the builder of scene 0: it makes the prefabs first, then the scene
	/// objects, then fills csGameManager's fields with them. Register replaces an asset with the
	/// same path, so a second run swaps in new prefabs.
	/// </summary>
	public static void Build()
	{
		for (int i = 0; i < 8; i++)
		{
			// Each of the eight cats is tagged Player and gets its children before Register takes
			// it out of the scene as Cats/cat0 to Cats/cat7, with its trail registered beside it
			// as trail0 to trail7.
			GameObject cat = Make("cat" + i, null, "Player");
			cat.AddComponent<csUnit>();
			cat.AddComponent<Animator>();
			Make("cu_cat", cat.transform);
			Make("Tail", cat.transform, "Tail");
			Resources.Register("Cats/cat" + i, cat);
			Resources.Register("trail" + i, Make("trail" + i));
		}
		GameObject block = Make("Block");
		block.AddComponent<csBlock>();
		GameObject gem = Make("Gem");
		gem.AddComponent<csGem>();
		GameObject memory = Make("MemoryBlock");
		memory.AddComponent<csBlock>();
		GameObject hud = Make("HUD");
		hud.AddComponent<UILabel>();
		// csHUD.SetLabel sends the message Gem to its own object, so csGem must sit on the HUD
		// prefab with it.
		hud.AddComponent<csGem>();
		hud.AddComponent<csHUD>();
		GameObject particle = Make("SummonParticle");
		particle.AddComponent<ParticleSystem>();
		particle.AddComponent<csAutoDestructShuriken>();
		// Each prefab's path is its object's name, such as Block or SummonParticle.
		foreach (GameObject prefab in new[] { block, gem, memory, hud, particle })
			Resources.Register(prefab.name, prefab);

		// Once: csData keeps its object across loads.
		if (!csData.Inst)
		{
			GameObject data = Make("Data");
			data.AddComponent<csData>();
			data.AddComponent<Linguist>();
			data.AddComponent<csInfo>().PKGName = PKGName;
			data.AddComponent<csGajja>();
		}

		GameObject camGo = Make("Main Camera", null, "MainCamera");
		camGo.transform.localPosition = new Vector3(-1.5f, 1.5f, -1.5f);
		camGo.AddComponent<Camera>();
		// Camera is added before SmoothFollow, whose Awake looks it up with GetComponent.
		SmoothFollow follow = camGo.AddComponent<SmoothFollow>();
		UICamera.mainCamera = Make("UI Camera").AddComponent<Camera>();

		GameObject mngGo = Make("GameManager");
		csGameManager mng = mngGo.AddComponent<csGameManager>();
		csSoundManager sound = mngGo.AddComponent<csSoundManager>();
		// PlaySound picks a clip by its index in this array, so the order fixes the numbers: 0 is
		// button, 3 is summon and 10 is error.
		sound.clips = new[] { "button", "back", "award", "summon", "bump", "jump", "run", "fall", "death", "gem", "error" }.Select(n => new AudioClip(n)).ToArray();
		sound.sfxSource = mngGo.AddComponent<AudioSource>();
		// Music has its own source, so PlaySound's change of the sfxSource clip leaves the looping
		// music playing.
		sound.musicSource = mngGo.AddComponent<AudioSource>();
		sound.musicSource.clip = new AudioClip("music");
		sound.musicSource.loop = true;
		mngGo.AddComponent<csGaugeManager>().timeBarSpr = Make("TimeBar").AddComponent<UISprite>();
		mng.modeJump = mngGo.AddComponent<csModeJump>();
		mng.modeZigzag = mngGo.AddComponent<csModeZigzag>();
		mng.modeStepBack = mngGo.AddComponent<csModeBackStep>();
		mng.modeMemory = mngGo.AddComponent<csModeMemory>();
		mng.modeCircle = mngGo.AddComponent<csModeCircle>();
		mng.followCam = follow;

		mng.leftAnchorGo = Make("LeftAnchor");
		mng.rightAnchorGo = Make("RightAnchor");
		mng.centerGo = Make("Center");
		mng.selectGo = Make("Select");
		// Warn and the ending panel with its three children start inactive.
		mng.warnGo = Make("Warn", null, "Untagged", false);
		mng.endingGo = Make("Ending", null, "Untagged", false);
		Transform ending = mng.endingGo.transform;
		mng.newGo = Make("New", ending, "Untagged", false);
		mng.summonGo = Make("Prize", ending, "Untagged", false);
		mng.reviewGo = Make("Review", ending, "Untagged", false);

		mng.recordlbl = Label("RecordLbl", mng.rightAnchorGo.transform);
		mng.gemLbl = Label("GemLbl", mng.leftAnchorGo.transform);
		mng.payLbl = Label("PayLbl", null);
		mng.curLbl = Label("CurLbl", ending);
		mng.bestLbl = Label("BestLbl", ending);
		mng.prizeToGoLbl = Label("PrizeToGoLbl", mng.summonGo.transform);
		mng.awardLbl = Label("AwardLbl", null);
		mng.endingGo.transform.localPosition = new Vector3(0, 2000, 0);
		mng.awardLbl.transform.localPosition = new Vector3(0, 1000, 0);
		// Commands.Press passes modeLbls[n] to a method taking a GameObject when n follows the
		// method name, so "press M 2" hands it ModeLbl2's object.
		mng.modeLbls = Enumerable.Range(0, 4).Select(i => Label("ModeLbl" + i, null)).ToArray();
		Label("LeftHandTutorLabel", Make("LeftHandTutor").transform);
		Label("RightHandTutorLabel", Make("RightHandTutor").transform);
		Label("CurrentModeLbl", null);

		mng.charaHolder = Make("CharaHolder").transform;
		mng.charaHolder.gameObject.AddComponent<UIPanel>();
		for (int i = 0; i < 8; i++)
		{
			// Slots are named " (0)" to " (7)", each with its own csDisplayer and an enlarged
			// cu_cat child.
			GameObject slot = Make(" (" + i + ")", mng.charaHolder);
			slot.AddComponent<csDisplayer>();
			Make("cu_cat", slot.transform).transform.localScale = Vector3.one * 540;
		}

		csObjectPool pool = Make("ObjectPool").AddComponent<csObjectPool>();
		pool.blockPool.pooledObject = block;
		pool.gemPool.pooledObject = gem;
		pool.memoryPool.pooledObject = memory;
		pool.hudPool.pooledObject = hud;
		// There is only one particle pool, so GetParticle(0) is the one index it serves.
		pool.particlePools = new[] { new csObjectPool.Pool { pooledObject = particle } };

		Make("Developer").AddComponent<csDeveloper>();
		// Commands.Press gives this object to a method taking a GameObject when no argument
		// follows the method name.
		tapGo = Make("TapToStart");
		// Commands.Swipe finds this object by its Detector tag and sends its collider in the
		// trigger messages.
		Make("Detector", null, "Detector").AddComponent<Collider>();
	}

	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		// Every object is made active unless asked otherwise, and a null parent leaves it at the
		// root.
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static UILabel Label(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<UILabel>();
	}
}
