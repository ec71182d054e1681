using UnityEngine;

/// <summary>
/// Animation event receiver marker; Wizard only keeps a reference to it.
/// </summary>
public class WizardAnimEvents : MonoBehaviour
{
}
