/*
 * Sets a bullet sprite's drawn size to a square of the given width.
 */
using UnityEngine;

/// <summary>
/// 调整bullet的扩大大小
/// </summary>
public class SizeChange : MonoBehaviour
{
	public SpriteRenderer spriteRenderer;
	private void Start()
	{
	}
	void Update()
	{
	}


	public void ChangeSize(float width)
	{
		spriteRenderer.size = new Vector2(width, width);

	}
}
