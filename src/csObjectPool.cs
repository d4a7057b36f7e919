using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene singleton keeping copies of the block, gem, memory block, HUD label and particle prefabs.
/// A pooled object goes back to its pool by being deactivated.
/// </summary>
public class csObjectPool : MonoBehaviour
{
	[System.Serializable]
	public class Pool
	{
		public GameObject pooledObject;

		private List<GameObject> pooled = new List<GameObject>();

		/// <summary>
		/// Takes an inactive copy, or instantiates one more when all are in use, and activates it.
		/// </summary>
		public Transform Get()
		{
			GameObject go = pooled.Find(p => !p.activeSelf);
			if (go == null)
			{
				go = (GameObject)Instantiate(pooledObject);
				pooled.Add(go);
			}
			go.SetActive(true);
			return go.transform;
		}
	}

	private static csObjectPool inst;

	public Pool blockPool = new Pool(), gemPool = new Pool(), memoryPool = new Pool(), hudPool = new Pool();
	public Pool[] particlePools;

	public static csObjectPool Inst
	{
		get
		{
			if (inst == null)
			{
				inst = FindObjectOfType<csObjectPool>();
			}
			return inst;
		}
	}

	public Transform GetBlock() { return blockPool.Get(); }
	public Transform GetGem() { return gemPool.Get(); }
	public Transform GetMemory() { return memoryPool.Get(); }
	public Transform GetHUD() { return hudPool.Get(); }
	public Transform GetParticle(int index) { return particlePools[index].Get(); }
}
