using UnityEngine;

/// <summary>
/// The shop's in-app purchases component; payments go through Billing.
/// </summary>
public class InApps : MonoBehaviour
{
}
