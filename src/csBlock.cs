/*
 * Hides a block by deactivating it once the player-tagged object is two or more units past it
 * along x. For example, a player at x 10 and a block at x 7.5 differ by 2.5, so the block is
 * hidden. The check repeats once per second only while the game manager is in JUMP, ZIGZAG or
 * MEMORY mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csBlock : MonoBehaviour 
{
    private Transform catTf, blockTf;
    private GameObject blockGo;

    private const string hidingStr = "Hiding";
    private const string playerTagStr = "Player";

	void Awake ()
    {
        blockGo = gameObject;
        blockTf = transform;
	}

    void OnEnable()
    {
        StartCoroutine(hidingStr);
    }

	// Use this for initialization
	void Start ()
    {
        GameObject catGo = GameObject.FindWithTag(playerTagStr);
        catTf = catGo.transform;
	}

    /** Player가 일정 거리 멀어지면 Hide */
    IEnumerator Hiding()
    {
        // On the first enable, OnEnable runs before Start, so waiting a frame lets Start assign
        // catTf before the loop reads it.
        yield return new WaitForEndOfFrame();
        while (csGameManager.Inst.mode == csGameManager.MODE.JUMP ||
            csGameManager.Inst.mode == csGameManager.MODE.ZIGZAG || 
            csGameManager.Inst.mode == csGameManager.MODE.MEMORY)
        {
            if (catTf.position.x - blockTf.position.x >= 2.0f)
            {
                blockGo.SetActive(false);
            }
            yield return new WaitForSeconds(1.0f);
        }
    }
}
