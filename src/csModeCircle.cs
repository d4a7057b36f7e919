/*
 * Sets up the circle mode: it moves and relabels the tutorial UI and starts Deploy, which rings
 * the origin with pooled blocks over several frames. Each pass of Deploy places four blocks on the
 * unit circle through a temporary parent, then turns that parent 11.25 degrees. Eight passes
 * therefore give 32 blocks spaced evenly by 11.25 degrees (360 / 32). The cat is placed once, at
 * 45 degrees on that circle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csModeCircle : MonoBehaviour {
	public void Preset()
	{
		StartCoroutine(Deploy());

		GameObject tutorLabel = GameObject.Find("LeftHandTutorLabel");

		// Only one tutorial label is used here, so its panel is lowered and the right-hand panel
		// is hidden.
		tutorLabel.transform.parent.localPosition = Vector3.up * -253;
		UILabel leftHandTutor = tutorLabel.GetComponent<UILabel>();
		tutorLabel = GameObject.Find("RightHandTutorLabel");
		tutorLabel.transform.parent.gameObject.SetActive(false);
		tutorLabel = GameObject.Find("CurrentModeLbl");
		UILabel modeLbl = tutorLabel.GetComponent<UILabel>();
		
		csGameManager.Inst.followCam.Set(2f, false);
		csGameManager.Inst.followCam.transform.localPosition = new Vector3(-4.03f, 6f, -4.03f);
		csGameManager.Inst.followCam.transform.localEulerAngles = new Vector3(45, 45, 0);

		leftHandTutor.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "Tap the screen when cat touch the stair and pop it" : "고양이가 계단에 닿으면 화면을 터치하세요";
		leftHandTutor.SetDimensions((int)(leftHandTutor.localSize.x * 1.5f), (int)leftHandTutor.localSize.y);
		modeLbl.text = Linguist.Inst.currentLanguage == LanguageUID.ENGLISH ? "Now : " : "현재 : ";
		modeLbl.text += Linguist.Inst.GetString(StringUID.CIRCLE);
	}

	IEnumerator Deploy()
	{
		GameObject center = new GameObject("center");
		Transform parent = center.transform;
		Vector3 vec = Vector3.zero;

		bool cat = false;

		for(int i=0;i< 8; ++i){

			for(int j = 0; j < 4; ++j) {
				Transform tf = csObjectPool.Inst.GetBlock();

				tf.parent = parent;

				Vector3 add = Vector3.zero;

				switch(j) {
				case 0: 
					add = Vector3.right;
					if(!cat){
						cat = true;
						csGameManager.Inst.unitSc.CatTf.position = new Vector3(0.7071068f, 0, 0.7071068f);
						csGameManager.Inst.unitSc.CatTf.localEulerAngles = Vector3.up * 45;
					}
					break;
				case 1:
					add = Vector3.left;
					break;
				case 2:
					add = Vector3.forward;
					break;
				case 3:
					add = Vector3.back;
					break;
				}
				tf.localPosition = add;
				tf.localEulerAngles = Vector3.zero;
				// Unparenting after setting the local position keeps the rotated world position,
				// so the parent can turn again without moving blocks already placed.
				tf.parent = null;
			}
			vec.y += 11.25f;
			parent.localEulerAngles = vec;
			// Placing one pass per frame spreads the 32 pool requests over eight frames.
			yield return new WaitForEndOfFrame(); 
		}
	}
}
