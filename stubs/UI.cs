// Stand-in of Unity's UI (Text, Image, Button) and of the event system that tells which button was clicked.
// Fades are applied at once.
using System;

namespace UnityEngine.UI
{
	public class CanvasRenderer
	{
		public float alpha = 1f;

		public void SetAlpha(float alpha)
		{
			this.alpha = alpha;
		}
	}

	public class Graphic : Behaviour
	{
		public CanvasRenderer canvasRenderer = new CanvasRenderer();

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			this.canvasRenderer.SetAlpha(alpha);
		}
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	// A button that is not interactable takes no click.
	public class Button : Behaviour
	{
		public bool interactable = true;

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private Action listeners;

			public void AddListener(Action call)
			{
				this.listeners += call;
			}

			public void Invoke()
			{
				if (this.listeners != null)
				{
					this.listeners();
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		// The button clicked in this frame, else null.
		public GameObject currentSelectedGameObject;
	}
}
