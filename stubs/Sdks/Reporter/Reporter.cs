// Stand-in for the Reporter in-game log viewer (Reporter): not the real viewer. It draws nothing; the user data its
// info page shows (set by the game) goes to the log each time it changes.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    /// <summary>
    /// What the game adds to the viewer's info page.
    /// </summary>
    public string UserData = "";

    private string _shownUserData = "";

    public void OnGUIDraw()
    {
        if (UserData == _shownUserData)
        {
            return;
        }

        _shownUserData = UserData;
        Debug.Log("[Reporter stand-in] info page, user data:\n" + UserData);
    }
}
