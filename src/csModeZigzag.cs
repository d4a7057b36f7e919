/*
 * Runs the zigzag mode, a staircase that climbs one grid per block while stepping along either x
 * or z. CreateBlock records each block's direction in HeightList, 1 for x or -1 for z. Left and
 * Right compare the first entry with the tapped side: a match jumps the cat one step up and along
 * that axis, and a mismatch ends the game. GameOver keeps this mode's best score.
 */
using UnityEngine;

public class csModeZigzag : MonoBehaviour {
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
		
		// The starting block sits at the origin, and CreateBlock steps from there.
		Transform tf = csObjectPool.Inst.GetBlock();
		
		tf.position = Vector3.zero;
		structVec = Vector3.zero;
		
		csGameManager.Inst.Height = 1;
		csGameManager.Inst.Row = 1;

		leftHandTutor.text = Linguist.Inst.GetString(StringUID.LEFTWARD);
		rightHandTutor.text = Linguist.Inst.GetString(StringUID.RIGHTWARD);
		modeLbl.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "Now : " : "현재 : ";
		modeLbl.text += Linguist.Inst.GetString(StringUID.MODE_ZIGZAG);
	}

	public void CreateBlock()
	{
		Transform b = csObjectPool.Inst.GetBlock(); 

		// Stored before Height may flip, so the entry names the axis this block used.
		csGameManager.Inst.HeightList.Add(csGameManager.Inst.Height);

		if(csGameManager.Inst.Height == 1){
			structVec.x += csGameManager.Inst.GridSize;
		}else{
			structVec.z += csGameManager.Inst.GridSize;
		}
		// y is set from Row, not accumulated, so the block at row 3 sits 3 grid units up whatever
		// its direction.
		structVec.y = csGameManager.Inst.Row * csGameManager.Inst.GridSize;
		b.position = structVec;

		GameObject go = b.gameObject;
		go.SetActive(true);

		csGameManager.Inst.Row++;

		float rand = Random.Range(0f, 1f);
		
		if(rand < csData.gemChance) {
			csGameManager.Inst.LocInfoList.Add(1);
			
			b = csObjectPool.Inst.GetGem(); 
			b.position = structVec;
			go = b.gameObject;
			go.SetActive(true);
			csGameManager.Inst.GemList.Add(go);
		}
		else {
			csGameManager.Inst.LocInfoList.Add(0);
		}

		// Flips on about half the blocks; e.g. 1, 1, -1 gives two steps along x, then one along z.
		rand = Random.Range(0,2);
		if(rand == 0)
			csGameManager.Inst.Height *= -1;				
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

	void Right()
	{
		// nextVec moves one grid up and along x before the check, whichever way it turns out.
		csGameManager.Inst.unitSc.Rotate(90);
		csGameManager.Inst.nextVec.x += csGameManager.Inst.GridSize;
		csGameManager.Inst.nextVec.y += csGameManager.Inst.GridSize;
		// Right is correct only when the next block steps along x, and left only when it steps
		// along z.
		if(csGameManager.Inst.HeightList[0] == 1) {
			csGameManager.Inst.unitSc.Jump();
			csGameManager.Inst.sfxSc.PlaySound(5,false,1f);
			csGameManager.Inst.Success();
		}
		else {
			csGameManager.Inst.unitSc.Fall();
			csGameManager.Inst.sfxSc.PlaySound(7,false,1f);
			csGameManager.Inst.Death();
		}
	}
	void Left()
	{
		csGameManager.Inst.unitSc.Rotate(0);
		csGameManager.Inst.nextVec.z += csGameManager.Inst.GridSize;
		csGameManager.Inst.nextVec.y += csGameManager.Inst.GridSize;
		if(csGameManager.Inst.HeightList[0] == -1) {
			csGameManager.Inst.unitSc.Jump();
			csGameManager.Inst.sfxSc.PlaySound(5,false,1f);
			csGameManager.Inst.Success();
		}
		else {		
			csGameManager.Inst.unitSc.Fall();
			csGameManager.Inst.sfxSc.PlaySound(7,false,1f);
			csGameManager.Inst.Death();
		}
	}

	/// <summary>
	/// Compares with the stored zigzag best, saves and submits only when beaten, then shows both
	/// scores.
	/// </summary>
	public void GameOver()
	{
		int record = csData.Inst.GetInt(csWords.ZIGZAG_RECORD);
		
		if(csGameManager.Inst.Record > record) {
			record = csGameManager.Inst.Record;
			csGameManager.Inst.newGo.SetActive(true);
			csData.Inst.Set(csWords.ZIGZAG_RECORD, record);
			csGooglePlay.Inst.SummitScore(record);
		}
		csGameManager.Inst.curLbl.text = csGameManager.Inst.Record.ToString();
		csGameManager.Inst.bestLbl.text = record.ToString();
	}
}
