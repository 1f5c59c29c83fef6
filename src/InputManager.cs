using System;
using UnityEngine;
using UnityEngine.EventSystems;

public interface IInput
{
	event Action<GameObject> onButtonDown;

	void SetCamera(Camera camera);
}

/// <summary>
/// Raises onButtonDown with the UI button clicked, or with the ScriptsHolder object when the back key is
/// pressed, which every screen takes as Back.
/// </summary>
public class InputManager : MonoBehaviour, IInput
{
	public event Action<GameObject> onButtonDown;

	private Camera inputCamera;

	public void SetCamera(Camera camera)
	{
		this.inputCamera = camera;
	}

	private void Update()
	{
		if (this.onButtonDown == null)
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.onButtonDown(GameObject.Find("ScriptsHolder"));
		}
		else if (Input.GetMouseButtonDown(0))
		{
			this.onButtonDown(EventSystem.current.currentSelectedGameObject);
		}
	}
}
