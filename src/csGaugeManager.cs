/*
 * Counts the play timer down from 27 s each frame and shows it as the bar's fill. When it reaches
 * zero, it ends the game and puts the cat to sleep. Tick flashes the bar cyan for 0.05 s.
 */
using UnityEngine;
using System.Collections;

public class csGaugeManager : MonoBehaviour
{
	public UISprite timeBarSpr;
	
	private Color curColor;
	
	private float curTime = 27;
	private const float maxTime = 30;
	
	/// <summary>
	/// Values above 30 are capped: adding 0.2 at 29.9 gives 30.
	/// </summary>
	public float CurTime
	{
		get{ return curTime; }
		set
		{
			curTime = value;
			if(curTime >= maxTime)
			curTime = maxTime;
		}
	}
	
	void Start()
	{
		curColor = timeBarSpr.color;
	}
	
	IEnumerator GuageUpdate()
	{
		while (true)
		{
			curTime -= Time.deltaTime;
			
			if (curTime <= 0)
			{
				curTime = 0;
				csGameManager.Inst.GameOver();
				csGameManager.Inst.unitSc.Sleep();
				break;
			}
			
			timeBarSpr.fillAmount = curTime/maxTime;
			yield return null;
		}
	}
	
	IEnumerator Tick()
	{
		timeBarSpr.color = Color.cyan;
		
		yield return new WaitForSeconds(0.05f);
		
		timeBarSpr.color = curColor;
	}
}
