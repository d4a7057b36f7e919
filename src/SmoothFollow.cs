using UnityEngine;

/// <summary>
/// The main camera's follow: keeps the offset from the target that it had when Set was called.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	[HideInInspector] public Transform camTf;

	private Camera cam;
	private Vector3 offset;
	private bool follow, keepHeight;

	void Awake()
	{
		camTf = transform;
		cam = GetComponent<Camera>();
	}

	public void Set(float size, bool follow)
	{
		cam.orthographicSize = size;
		this.follow = follow;
		offset = camTf.position - target.position;
	}

	/// <summary>
	/// Memory mode's path stays at y = 0, so the camera keeps its height.
	/// </summary>
	public void SetMemory()
	{
		keepHeight = true;
	}

	public void Stop()
	{
		follow = false;
	}

	void LateUpdate()
	{
		if (!follow)
			return;

		Vector3 pos = target.position + offset;
		if (keepHeight)
			pos.y = camTf.position.y;
		camTf.position = pos;
	}
}
