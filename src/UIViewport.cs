/*
 * In each LateUpdate, fits this camera's viewport to the screen area between topLeft and
 * bottomRight as seen by sourceCamera, and scales its orthographic size with that area's height.
 */
using UnityEngine;

/// <summary>
/// This script makes it possible to display a 3D object in the GUI
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Divides by the screen size to get normalized viewport values starting at the bottom
			// edge. On 800x600 with tl (100,500) and br (300,200), the rect is (0.125, 0.333,
			// 0.25, 0.5) and the size is 0.5·fullSize.
			Rect rect = new Rect(tl.x/Screen.width, br.y/Screen.height, (br.x-tl.x)/Screen.width, (tl.y-br.y)/Screen.height);
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
