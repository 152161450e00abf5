using UnityEngine;

/// <summary>
/// Constrains this camera's viewport to the screen area spanned by two transforms,
/// as seen through the source camera.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;			// Camera whose viewport is used. If not specified, defaults to Camera.main
	public Transform topLeft;			// Transform marking the top-left corner of the viewport
	public Transform bottomRight;		// Transform marking the bottom-right corner of the viewport
	public float fullSize = 1f;			// Size of the viewport camera when the viewport is at its maximum

	Camera mCam;

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Only topLeft's active state switches the camera on or off.
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so the bottom-right y is the rect's origin. Example on a
				// 400x500 screen with tl (100,400) and br (300,100): x 0.25, y 0.2, width 0.5,
				// height 0.6.
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
					(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

				// Scales the orthographic size by the rect's height fraction, so the view keeps
				// its scale as the frame shrinks.
				float size = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
