/*
 * Lets a UI graphic accept raycasts only while is_click is true.
 */
using UnityEngine;

/// <summary>
/// UI射线过滤 是否允许点击
/// </summary>
public class DUIRayIgnore : MonoBehaviour, ICanvasRaycastFilter {
	public bool is_click;
	private float min_x;
	private float min_y;
	private float max_x;
	private float max_y;

	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) {
		return is_click;
	}
}
