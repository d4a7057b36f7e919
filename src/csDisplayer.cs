/*
 * Character slot that scales its cu_cat child to 720 while a Detector-tagged collider overlaps it
 * and returns it to 540 on exit. It reports its id to the game manager on each entry.
 */
using UnityEngine;

public class csDisplayer : MonoBehaviour
{
    private int id;
    private Transform rootTf;
    private csGameManager mngSc;

    private const string detectorStr = "Detector";

    void Awake()
    {
        mngSc = FindObjectOfType<csGameManager>();
        rootTf = transform.FindChild("cu_cat");
    }

    // Use this for initialization
    void Start()
    {
        // The GameObject name must be an integer, or int.Parse throws.
        id = int.Parse(name);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag.Equals(detectorStr))
        {
            rootTf.localScale = Vector3.one * 720.0f;
            mngSc.SetID(id);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag.Equals(detectorStr))
        {
            rootTf.localScale = Vector3.one * 540.0f;
        }
    }
}
