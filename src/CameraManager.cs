using UnityEngine;

/// <summary>
/// On the UI camera, which it makes known to the popups.
/// </summary>
public class CameraManager : MonoBehaviour
{
	public static Camera loadingCanvas;

	private void Awake()
	{
		CameraManager.loadingCanvas = base.GetComponent<Camera>();
	}
}
