using SollaRix.DebugTools;
using UnityEngine;

/// <summary>
/// Forwards each OnGUI pass to a Reporter on the same GameObject.
/// </summary>
public class ReporterGUI : MonoBehaviour
{
    private Reporter reporter;

    // Use this for initialization
    void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }

    void OnGUI()
    {
        // The viewer's info page shows the server, player, device and commit the log comes from.
        reporter.UserData = ApplicationServiceInfoFormatter.GetApplicationServiceDescription();
        reporter.OnGUIDraw();

    }
}
