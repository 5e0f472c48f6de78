/*
 * Waits one frame after Start, then creates the ApplicationController singleton only if none
 * exists yet; Initialize also refuses a second instance.
 */
using System.Collections;
using SollaRix.Scripts;
using UnityEngine;

namespace Assets.Scripts.UIScreens
{
    public sealed class ApplicationLoadingInitializer : MonoBehaviour
    {
        #region Unity Messages

        // Use this for initialization
        private IEnumerator Start()
        {
            yield return null;

            if(ApplicationController.Instance == null)
            {
                ApplicationController.Initialize();
            }
        }

        #endregion Unity Messages
    }
}
