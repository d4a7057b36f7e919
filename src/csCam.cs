using UnityEngine;

/// <summary>
/// Empty camera component; Start and Update do nothing.
/// </summary>
public class csCam : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
