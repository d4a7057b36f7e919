// Stand-in for UnityEngine.MonoBehaviour: coroutines and Invoke, run by the stand-in player.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		/// <summary>
		/// The first step runs at once, as in Unity.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, null, routine); }
		public void StartCoroutine(string methodName) { Player.StartCoroutine(this, methodName, (IEnumerator)Player.Call(this, methodName, null)); }
		public void StopCoroutine(string methodName) { Player.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Player.StopCoroutines(this, null); }
		public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}
}
