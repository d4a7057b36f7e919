using UnityEngine;

/// <summary>
/// Score pop-up: shows the score it is sent, rises 0.3 units, then deactivates, as csGem does.
/// </summary>
public class csHUD : MonoBehaviour
{
	private GameObject hudGo;
	private Transform hudTf;
	private UILabel label;

	private const float easeTime = 0.25f;

	void Awake()
	{
		hudGo = gameObject;
		hudTf = transform;
		label = GetComponent<UILabel>();
	}

	/// <summary>
	/// Called via SendMessage from csGameManager.HUDUpdate using the name "SetLabel".
	/// </summary>
	void SetLabel(int score)
	{
		label.text = score.ToString();
		LeanTween.moveY(hudGo, hudTf.position.y+0.3f, easeTime).setOnComplete(OnEnd);
	}

	void OnEnd()
	{
		hudGo.SetActive(false);
	}
}
