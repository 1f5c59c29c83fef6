/*
 * A static event that any code can raise to announce that an object was destroyed.
 */
using System;

public class TriggerEvent
{
	public static event Action onObjectDestroy;

	public static void TriggerObjectDestroyEvent()
	{
		if (TriggerEvent.onObjectDestroy != null)
		{
			TriggerEvent.onObjectDestroy();
		}
	}
}
