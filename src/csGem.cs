/*
 * Reacts to the Gem message from AddGem by lifting the gem 0.3 units over 0.25 s, then
 * deactivating it.
 */
using UnityEngine;

public class csGem : MonoBehaviour {

	private GameObject gemGo;
	private Transform gemTf;
	
	private const float easeTime = 0.25f;
	
	void Awake()
	{
		gemTf = transform;
		gemGo = gameObject;
	}
	
	void Gem()
	{
		LeanTween.moveY(gemGo, gemTf.position.y+0.3f, easeTime).setOnComplete(OnEnd);
	}
	
	void OnEnd()
	{
		gemGo.SetActive(false);
	}
}
