/*
 * Runs the step-back mode: the player holds a touch to walk the cat backwards from the current
 * block, then releases it to run forward. The distance backed off must match the gap to the next
 * block. xBlockList holds the current block's x at index 0 and the target block's x at index 1. A
 * press, hold and release in ModeInput ends by starting Release, which hands the distance to the
 * unit. Judge then scores that distance, and StepBackArrange makes the target the new current
 * block and lays out the next one. GameOver keeps a separate best score for this mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csModeBackStep : MonoBehaviour {
	float holdTime;
	float distance;
	float[] xBlockList;

	bool isClicked;
	float backstepSpd = 1.0f;
	float runSpeed = 1.5f;

	Vector3 structVec = Vector3.zero;


	public float[] XBlockList{
		get{
			return xBlockList;
		}
	}

	public void Preset()
	{
		GameObject tutorLabel = GameObject.Find("LeftHandTutorLabel");
		UILabel leftHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("RightHandTutorLabel");
		UILabel rightHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("CurrentModeLbl");
		UILabel modeLbl = tutorLabel.GetComponent<UILabel>();

		// Index 0 is the block the cat stands on; index 1 is the block to reach.
		xBlockList = new float[2];
		csGameManager.Inst.BlockList = new BetterList<GameObject>();
		csGameManager.Inst.Guage.timeBarSpr.gameObject.SetActive(false);		

		csGameManager.Inst.PreBlock = 1;

		csGameManager.Inst.followCam.Set(1.25f,false);
		
		csGameManager.Inst.followCam.camTf.parent = csGameManager.Inst.unitSc.transform;

		csGameManager.Inst.followCam.camTf.localPosition = new Vector3(-3.5f, 3.66f, -4.03f);

		csGameManager.Inst.followCam.camTf.parent = null;

		leftHandTutor.text = Linguist.Inst.GetString(StringUID.HOLD_TO_BACK);
		rightHandTutor.text = Linguist.Inst.GetString(StringUID.RELEASE_TO_BACK);
		modeLbl.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "Now : " : "현재 : ";
		modeLbl.text += Linguist.Inst.GetString(StringUID.MODE_STEP_BACK);

		xBlockList[0] = 0;				


		// Lays eight pooled blocks leftward from x 0, one grid apart; the last one added is the
		// block CreateBlock later moves ahead as the target.
		for(int i=0; i<8; i++)
		{
			Transform tf = csObjectPool.Inst.GetBlock(); 

			tf.position = new Vector3(xBlockList[0] - (csGameManager.Inst.GridSize * i),0,0);
			tf.gameObject.SetActive(true);
			csGameManager.Inst.BlockList.Add(tf.gameObject);
		}
	}

	public void CreateBlock()
	{	
		// The target lands between 0.6 and 1.5 units right of the current block, and this gap is
		// what Judge expects the back-step to match.
		structVec.x = Random.Range(xBlockList[0]+0.6f, xBlockList [0] + 1.5f);

		csGameManager.Inst.BlockList[csGameManager.Inst.BlockList.size - 1].transform.position = structVec;

		xBlockList [1] = structVec.x;

		float rand = Random.Range(0f, 1f);

		if(rand < csData.gemChance) {
			csGameManager.Inst.LocInfoList.Add(1);

			Transform gemTf = csObjectPool.Inst.GetGem();
			gemTf.position = structVec;
			GameObject go = gemTf.gameObject;
			go.SetActive(true);
			csGameManager.Inst.GemList.Add(go);
		}
		else {
			csGameManager.Inst.LocInfoList.Add(0);
		}
				
		rand = Random.Range(0,2);
		if(rand == 0)
			csGameManager.Inst.Height *= -1;
	}

	public void ModeInput()
	{
		if(Input.GetMouseButtonDown(0)) {
			isClicked = true;
			csGameManager.Inst.unitSc.SetAnimator ("BACK");
		} else if(Input.GetMouseButton(0)) {
			// Backing off stops six grid steps behind the current block, which caps the distance.
			if(csGameManager.Inst.unitSc.CatTf.position.x > xBlockList[0] - (csGameManager.Inst.GridSize * 6))
			{
				csGameManager.Inst.unitSc.CatTf.Translate(Vector3.left * Time.deltaTime* backstepSpd);
				csGameManager.Inst.followCam.camTf.Translate(Vector3.left * Time.deltaTime* backstepSpd);
			}
		} else if(Input.GetMouseButtonUp(0) && isClicked) {
			isClicked = false;
			
			csGameManager.Inst.followCam.camTf.parent = csGameManager.Inst.unitSc.transform;

			// Distance backed off, positive because the cat moved left; it also sets the camera's
			// return time, e.g. 1.2 units gives 0.6 seconds.
			distance = xBlockList[0] - csGameManager.Inst.unitSc.CatTf.position.x;
			LeanTween.moveLocal(csGameManager.Inst.followCam.camTf.gameObject, new Vector3(-3.5f, 3.66f, -4.03f), distance*0.5f);

			csGameManager.Inst.unitSc.SetAnimator("RUN");
			StartCoroutine("Release");

			// Input polling stops here and restarts only in StepBackArrange, so a new press cannot
			// begin before this step is resolved.
			csGameManager.Inst.StopCoroutine("InputManager");
		}
	}

	IEnumerator Release()
	{
		while(true) {
			csGameManager.Inst.unitSc.CatTf.Translate(Vector3.right * Time.deltaTime* runSpeed);

			// Stops once the cat is back at the current block's x, then lets the unit cover the
			// stored distance.
			if(csGameManager.Inst.unitSc.CatTf.position.x >= xBlockList[0]) {
				csGameManager.Inst.unitSc.ApproachRun(distance);
				csGameManager.Inst.sfxSc.PlaySound(9,false,1f);
				break;
			}
			yield return null;
		}
	}

	public void Judge()
	{
		// Worked example with a gap of 1.0: a distance of 1.05 scores 3, 1.15 scores 1, and 1.3
		// falls outside the 0.2 band and ends the game.
		float baseDistance = xBlockList[1] - xBlockList[0];
		
		if(distance > baseDistance + 0.2f || distance < baseDistance - 0.2f) {
			csGameManager.Inst.unitSc.Falling();
			csGameManager.Inst.sfxSc.PlaySound(7,false,1f);
			csGameManager.Inst.Death();

			Debug.Log("fail");
		}
		else {
			if((distance > baseDistance + 0.1f || distance < baseDistance - 0.1f) ) {
				csGameManager.Inst.Record++;
				csGameManager.Inst.HUDUpdate(csGameManager.Inst.BlockList[csGameManager.Inst.BlockList.size-1].transform.position, 1);
			}
			else{
				csGameManager.Inst.Record += 3;
				csGameManager.Inst.HUDUpdate(csGameManager.Inst.BlockList[csGameManager.Inst.BlockList.size-1].transform.position, 3);
			}
			
			csGameManager.Inst.AddGem();
		
			csGameManager.Inst.unitSc.RunOnMark(xBlockList[1]);
		}
	}

	public IEnumerator StepBackArrange()
	{
		csGameManager.Inst.followCam.camTf.parent = null;

		xBlockList [0] = xBlockList [1];

		CreateBlock();
		csGameManager.Inst.StartCoroutine("InputManager");
		Transform tf = csGameManager.Inst.BlockList[0].transform;
		tf.position = new Vector3(xBlockList [0], 0, 0);
		// Starts at 1 and stops before the last index, so BlockList[0] is placed directly and the
		// last block keeps the target spot CreateBlock gave it. The rest rise from y -2, one every
		// 0.1 seconds.
		for(int i=1; i<csGameManager.Inst.BlockList.size - 1;++i)
		{
			tf = csGameManager.Inst.BlockList[i].transform;
			tf.position = new Vector3(xBlockList [0] - (csGameManager.Inst.GridSize * i), -2, 0);
			LeanTween.moveY(csGameManager.Inst.BlockList[i], 0,0.2f);
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Compares the run's score with the stored step-back best, saves and submits it only when
	/// beaten, then shows both scores.
	/// </summary>
	public void GameOver()
	{
		int record = csData.Inst.GetInt(csWords.STEPBACK_RECORD);
		
		if(csGameManager.Inst.Record > record) {
			record = csGameManager.Inst.Record;
			csGameManager.Inst.newGo.SetActive(true);
			csData.Inst.Set(csWords.STEPBACK_RECORD, record);
			csGooglePlay.Inst.SummitScore(record);
		}
		csGameManager.Inst.curLbl.text = csGameManager.Inst.Record.ToString();
		csGameManager.Inst.bestLbl.text = record.ToString();
	}
}
