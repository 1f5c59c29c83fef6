/*
 * Base for UI elements that need a CanvasGroup, and logs an error if one is missing; Enable and
 * Disable only log unless overridden.
 */
using UnityEngine;

public class Interactable : MonoBehaviour
{
	void Start ()
    {
        if (!GetComponent<CanvasGroup>())
        {
            Debug.LogError("asta tre sa aiba CanvasGroup");
        }
	}

    public virtual void Disable()
    {
        Debug.Log("disable not overrwriten");
    }

    public virtual void Enable()
    {
        Debug.Log("enable not overrwriten");
    }
}
