/*
 * Runs the memory mode, a zigzag path on the x-z plane built in sections, each ending on a memory
 * block; after a section the player must continue without seeing the ordinary blocks. CreateBlock
 * picks a direction for each step and records it in HeightList, +1 for x or -1 for z. It also
 * records in memoryList whether the block is a memory block. Left and Right check the first
 * direction entry, and Success reads the first memoryList entry to show or hide the path. Ordinary
 * blocks come from a private ring of 99 instances reused in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class csModeMemory : MonoBehaviour {
	int memoryThreshold;
	
	/// <summary>
	/// Section lengths in rows, one per section; once the table runs out, the length comes from
	/// memoryThreshold instead.
	/// </summary>
	int[] memoryThresholds = new int[]{4,5,5,6,6,7,7,7,8,8,8,8,9,9,9,9};
	int consecutiveLeft;
	int consecutiveRight;

	int section;

	int blockID;

	BetterList<bool> memoryList;
	Vector3 structVec = Vector3.zero;

	public void Preset()
	{
		// Starts at 9 minus the table length (-7) and gains one per finished section. After all 16
		// table sections it reaches 9, so later sections run 9, 10, 11 rows and so on, capped at
		// 99.
		memoryThreshold = 9 - memoryThresholds.Length;

		GameObject tutorLabel = GameObject.Find("LeftHandTutorLabel");
		UILabel leftHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("RightHandTutorLabel");
		UILabel rightHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("CurrentModeLbl");
		UILabel modeLbl = tutorLabel.GetComponent<UILabel>();

		memoryList = new BetterList<bool>();

		csGameManager.Inst.BlockList = new BetterList<GameObject>();
		csGameManager.Inst.HeightList = new BetterList<int>();

		csGameManager.Inst.PreBlock = 77;

		csGameManager.Inst.unitSc.SetAnimator("RUN");

		csGameManager.Inst.followCam.SetMemory();
		csGameManager.Inst.followCam.Set(1.75f,true);

		Transform tf = csObjectPool.Inst.GetMemory(); 
		tf.position = Vector3.zero;
		structVec = Vector3.zero;

		// The two counters move in opposite directions; a counter reaching 7 forces a turn, so
		// after a reset the path never gets four net steps ahead along one axis without turning.
		consecutiveLeft = 3;
		consecutiveRight = 3;		
		
		csGameManager.Inst.Height = 1;
		csGameManager.Inst.Row = 1;

		leftHandTutor.text = Linguist.Inst.GetString(StringUID.LEFTWARD);
		rightHandTutor.text = Linguist.Inst.GetString(StringUID.RIGHTWARD);
		modeLbl.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "Now : " : "현재 : ";
		modeLbl.text += Linguist.Inst.GetString(StringUID.MEMORY);

		// These 99 blocks are instantiated for this mode rather than taken from the pool, and all
		// start hidden.
		for(int i=0; i<99; ++i) {
			GameObject go = (GameObject)Instantiate(csObjectPool.Inst.blockPool.pooledObject);
			csGameManager.Inst.BlockList.Add(go);
		}

		for(int i=0; i<csGameManager.Inst.BlockList.size; ++i) {
			csGameManager.Inst.BlockList[i].SetActive(false);
		}
	}

	public Transform GetBlock(int id)
	{
		return csGameManager.Inst.BlockList[id].transform;
	}

	public void CreateBlock()
	{	
		bool memory = false;
		Transform b = null;

		// This local shadows the field: the field is the index of the current section and the
		// local is its length.
		int section = memoryThresholds.Length <= this.section ? memoryThreshold : memoryThresholds[this.section];
		section = section > 99 ? 99 : section;
		
		// Row counts blocks within the section; reaching the length makes this block a memory
		// block and resets the row count and the turn counters.
		if(csGameManager.Inst.Row == section ) {
			b = csObjectPool.Inst.GetMemory(); 
			consecutiveLeft = 3;
			consecutiveRight = 3;
			memoryThreshold++;
			
			csGameManager.Inst.Row = 1;
			this.section++;
			
			memory = true;
		}else{
			b = GetBlock(blockID);
			blockID++;
			// Wraps to the start so the 99 instances are recycled in order.
			if(blockID >= csGameManager.Inst.BlockList.size)
				blockID = 0;
		}
		
		// Height only chooses the direction here: 1 prefers +x and -1 prefers +z, and Height flips
		// at random after each block.
		if(csGameManager.Inst.Height == 1){
			if(consecutiveRight == 7) {
				structVec.z += csGameManager.Inst.GridSize;
				consecutiveRight--;
				consecutiveLeft++;
				csGameManager.Inst.HeightList.Add(-1);
			}
			else {
				structVec.x += csGameManager.Inst.GridSize;
				consecutiveRight++;
				consecutiveLeft--;
				csGameManager.Inst.HeightList.Add(1);
			}
		}else{
			if(consecutiveLeft == 7) {
				structVec.x += csGameManager.Inst.GridSize;
				consecutiveRight++;
				consecutiveLeft--;
				csGameManager.Inst.HeightList.Add(1);
			}
			else {
				structVec.z += csGameManager.Inst.GridSize;
				consecutiveRight--;
				consecutiveLeft++;
				csGameManager.Inst.HeightList.Add(-1);
			}			
		}
		
		structVec.y = 0;
		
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

		rand = Random.Range(0,2);
		if(rand == 0)
			csGameManager.Inst.Height *= -1;

		memoryList.Add(memory);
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
		csGameManager.Inst.unitSc.Rotate(90);
		csGameManager.Inst.nextVec.x += csGameManager.Inst.GridSize;
		// A right tap is correct only when the next step goes along x.
		if(csGameManager.Inst.HeightList[0] == 1) {
			csGameManager.Inst.unitSc.Run();
			csGameManager.Inst.sfxSc.PlaySound(5,false,1f);
			Success();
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
		// A left tap is correct only when the next step goes along z.
		if(csGameManager.Inst.HeightList[0] == -1) {
			csGameManager.Inst.unitSc.Run();
			csGameManager.Inst.sfxSc.PlaySound(5,false,1f);
			Success();
		}
		else {		
			csGameManager.Inst.unitSc.Fall();
			csGameManager.Inst.sfxSc.PlaySound(7,false,1f);
			csGameManager.Inst.Death();
		}
	}

	void Success()
	{
		csGameManager.Inst.Success();

		// Passing a memory block reveals every block, while passing an ordinary block hides them,
		// so the path stays hidden until the next memory block is crossed.
		if(memoryList[0])
		{
			for(int i=0, size = csGameManager.Inst.BlockList.size; i < size; ++i)
			{
				csGameManager.Inst.BlockList[i].SetActive(true);
			}
		}else
		{
			for(int i=0, size = csGameManager.Inst.BlockList.size; i < size; ++i)
			{
				if(csGameManager.Inst.BlockList[i].activeSelf)
				{
					csGameManager.Inst.BlockList[i].SetActive(false);
				}
			}
		}
		// Drops the entry just used so index 0 refers to the next block.
		memoryList.Remove(memoryList[0]);
	}

	public void GameOver()
	{
		// All ring blocks are shown at game over so the path can be seen before the scores are
		// shown.
		for(int i=0, size = csGameManager.Inst.BlockList.size; i < size; ++i)
		{
			csGameManager.Inst.BlockList[i].SetActive(true);
		}
		int record = csData.Inst.GetInt(csWords.MEMORY_RECORD);
		
		if(csGameManager.Inst.Record > record) {
			record = csGameManager.Inst.Record;
			csGameManager.Inst.newGo.SetActive(true);
			csData.Inst.Set(csWords.MEMORY_RECORD, record);
			csGooglePlay.Inst.SummitScore(record);
		}
		
		csGameManager.Inst.curLbl.text = csGameManager.Inst.Record.ToString();
		csGameManager.Inst.bestLbl.text = record.ToString();
	}
}
