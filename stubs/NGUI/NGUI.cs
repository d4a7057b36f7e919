// Stand-in for NGUI: the widgets, panel, UI camera and list the game uses. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public int width = 200, height = 40;

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;
}

public class BetterList<T>
{
	private List<T> items = new List<T>();

	public int size { get { return items.Count; } }
	public T this[int i] { get { return items[i]; } set { items[i] = value; } }
	public void Add(T item) { items.Add(item); }

	/// <summary>
	/// Removes the first equal item.
	/// </summary>
	public bool Remove(T item) { return items.Remove(item); }
}
