using UnityEngine;

/// <summary>
/// Score pop-up: shows the score it is sent, then csGem on the same object makes it rise and hide.
/// </summary>
public class csHUD : MonoBehaviour
{
	private const string gemStr = "Gem";

	/// <summary>
	/// Called via SendMessage from csGameManager.HUDUpdate using the name "SetLabel".
	/// </summary>
	void SetLabel(int score)
	{
		GetComponent<UILabel>().text = score.ToString();
		gameObject.SendMessage(gemStr, SendMessageOptions.DontRequireReceiver);
	}
}
