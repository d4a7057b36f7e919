using UnityEngine;

/// <summary>
/// The cat on each Cats/catN prefab: its moves in every mode, each a tween, and its animator state.
/// </summary>
public class csUnit : MonoBehaviour
{
	[HideInInspector] public Transform CatTf;

	private GameObject catGo;
	private Animator anim;

	private const float moveTime = 0.15f, leapTime = 0.3f, fallTime = 0.5f, fallDepth = 2.0f;

	void Awake()
	{
		catGo = gameObject;
		CatTf = transform;
		anim = GetComponent<Animator>();
	}

	public void SetAnimator(string state)
	{
		anim.Play(state);
	}

	/// <summary>
	/// Jump mode: up onto the next block.
	/// </summary>
	public void Jump(float x, float y)
	{
		SetAnimator("JUMP");
		LeanTween.move(catGo, new Vector3(x, y, 0), moveTime).setOnComplete(Land);
	}

	/// <summary>
	/// Jump mode: along the level to the next block.
	/// </summary>
	public void Run(float x)
	{
		LeanTween.moveX(catGo, x, moveTime);
	}

	/// <summary>
	/// Jump mode: the jump where the next block is level; the cat leaves the path and falls.
	/// </summary>
	public void Hang(float x, float y)
	{
		SetAnimator("HANG");
		LeanTween.move(catGo, new Vector3(x, y, 0), moveTime).setOnComplete(Falling);
	}

	/// <summary>
	/// Jump mode: the run into the step of a higher block.
	/// </summary>
	public void Gick()
	{
		SetAnimator("GICK");
	}

	/// <summary>
	/// Zigzag mode: up onto the block at csGameManager.nextVec.
	/// </summary>
	public void Jump()
	{
		SetAnimator("JUMP");
		LeanTween.move(catGo, csGameManager.Inst.nextVec, moveTime).setOnComplete(Land);
	}

	/// <summary>
	/// Memory mode: on to the block at csGameManager.nextVec.
	/// </summary>
	public void Run()
	{
		LeanTween.move(catGo, csGameManager.Inst.nextVec, moveTime);
	}

	/// <summary>
	/// Zigzag and memory modes: the wrong side; there is no block at nextVec, so the cat falls.
	/// </summary>
	public void Fall()
	{
		LeanTween.move(catGo, csGameManager.Inst.nextVec, moveTime).setOnComplete(Falling);
	}

	public void Rotate(float angle)
	{
		CatTf.localEulerAngles = Vector3.up * angle;
	}

	/// <summary>
	/// Step-back mode: leaps distance forward from where the cat stands, then the mode judges it.
	/// </summary>
	public void ApproachRun(float distance)
	{
		LeanTween.moveX(catGo, CatTf.position.x + distance, leapTime).setOnComplete(csGameManager.Inst.modeStepBack.Judge);
	}

	/// <summary>
	/// Step-back mode: runs onto the target block, then the mode lays the next one.
	/// </summary>
	public void RunOnMark(float x)
	{
		LeanTween.moveX(catGo, x, moveTime).setOnComplete(Arrange);
	}

	void Arrange()
	{
		csModeBackStep modeStepBack = csGameManager.Inst.modeStepBack;
		modeStepBack.StartCoroutine(modeStepBack.StepBackArrange());
	}

	public void Falling()
	{
		SetAnimator("FALL");
		LeanTween.moveY(catGo, CatTf.position.y - fallDepth, fallTime);
	}

	/// <summary>
	/// The gauge ran out.
	/// </summary>
	public void Sleep()
	{
		SetAnimator("SLEEP");
	}

	void Land()
	{
		SetAnimator("RUN");
	}
}
