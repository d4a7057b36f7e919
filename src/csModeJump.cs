/*
 * Runs the jump mode, where blocks march along x one grid apart and each may sit one grid higher
 * than the one before. CreateBlock records each block's height level in the manager's HeightList.
 * Input compares the first two entries: the block the cat stands on and the next one. A left-half
 * tap must be used when the next block is higher (jump), and a right-half tap when it is level
 * (run); the wrong choice ends the game. GameOver keeps this mode's best score.
 */
using UnityEngine;

public class csModeJump : MonoBehaviour {
	Vector3 structVec = Vector3.zero;

	
	public void Preset()
	{
		GameObject tutorLabel = GameObject.Find("LeftHandTutorLabel");
		UILabel leftHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("RightHandTutorLabel");
		UILabel rightHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("CurrentModeLbl");
		UILabel modeLbl = tutorLabel.GetComponent<UILabel>();
		
		csGameManager.Inst.HeightList = new BetterList<int>();

		csGameManager.Inst.PreBlock = 5;

		csGameManager.Inst.unitSc.SetAnimator("RUN");

		csGameManager.Inst.followCam.Set(1.25f,true);
	
		leftHandTutor.text = Linguist.Inst.GetString(StringUID.JUMP);
		rightHandTutor.text = Linguist.Inst.GetString(StringUID.RUN);
		modeLbl.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "Now : " : "현재 : ";
		modeLbl.text += Linguist.Inst.GetString(StringUID.MODE_JUMP);
	}

	public void CreateBlock()
	{
		Transform b = csObjectPool.Inst.GetBlock(); 
		
		// The height level is stored before it may rise, so the entry matches this block's y.
		csGameManager.Inst.HeightList.Add(csGameManager.Inst.Height);
		
		structVec = Vector3.zero;
		structVec.x = csGameManager.Inst.Row * csGameManager.Inst.GridSize;
		structVec.y = csGameManager.Inst.Height * csGameManager.Inst.GridSize;
		b.position = structVec;

		GameObject go = b.gameObject;
		go.SetActive(true);

		csGameManager.Inst.Row++;

		// Random.Range with int arguments returns 0 or 1, so the height climbs on about half the
		// blocks and never drops.
		float rand = Random.Range(0,2);
		if(rand == 0)
			csGameManager.Inst.Height++;
		
		rand = Random.Range(0f, 1f);
		
		if(rand < csData.gemChance) {
			csGameManager.Inst.LocInfoList.Add(1);
			
			// The gem goes at the next block's spot, using the row and height the following block
			// will get.
			structVec.x = csGameManager.Inst.Row * csGameManager.Inst.GridSize;
			structVec.y = csGameManager.Inst.Height * csGameManager.Inst.GridSize;
			
			b = csObjectPool.Inst.GetGem(); 
			b.position = structVec;
			go = b.gameObject;
			go.SetActive(true);

			csGameManager.Inst.GemList.Add(go);
		}
		else {
			csGameManager.Inst.LocInfoList.Add(0);
		}
	}

	public void ModeInput()
	{
		if(Input.touchCount > 0)
		{
			for(int i=0, size = Input.touchCount; i < size; ++i)
			{
				Touch touch = Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began)
				{
					// Touches on the left half of the viewport jump and those on the right half
					// run; every touch that begins this frame is handled.
					if(Camera.main.ScreenToViewportPoint(touch.position).x < 0.5f) {
						Left();
					}
					else {
						Right();
					}
				}
			}
		}
	}

	void Left()
	{
		// A jump is correct only when the next block differs in height, which here can only mean
		// it is one level higher.
		if(csGameManager.Inst.HeightList[0] != csGameManager.Inst.HeightList[1]) {
			csGameManager.Inst.unitSc.Jump(csGameManager.Inst.GetNextRow(), csGameManager.Inst.HeightList[1]*csGameManager.Inst.GridSize);
			csGameManager.Inst.sfxSc.PlaySound(5,false,1f);
			csGameManager.Inst.Success();
		}
		else {
			csGameManager.Inst.unitSc.Hang(csGameManager.Inst.GetNextRow(), csGameManager.Inst.HeightList[1]*csGameManager.Inst.GridSize);
			csGameManager.Inst.sfxSc.PlaySound(7,false,1f);
			csGameManager.Inst.Death();
		}
	}

	void Right()
	{
		// A run is correct only when the next block is at the same level.
		if(csGameManager.Inst.HeightList[0] == csGameManager.Inst.HeightList[1]) {
			csGameManager.Inst.unitSc.Run(csGameManager.Inst.GetNextRow());
			csGameManager.Inst.sfxSc.PlaySound(6,false,1f);
			csGameManager.Inst.Success();
		}
		else {
			csGameManager.Inst.unitSc.Gick();
			csGameManager.Inst.sfxSc.PlaySound(4,false,1f);
			csGameManager.Inst.Death();
		}
	}

	public void GameOver()
	{
		int record = csData.Inst.GetInt(csWords.RECORD);
		
		if(csGameManager.Inst.Record > record) {
			record = csGameManager.Inst.Record;
			csGameManager.Inst.newGo.SetActive(true);
			csData.Inst.Set(csWords.RECORD, record);
			csGooglePlay.Inst.SummitScore(record);
		}
		csGameManager.Inst.curLbl.text = csGameManager.Inst.Record.ToString();
		csGameManager.Inst.bestLbl.text = record.ToString();
	}
}
