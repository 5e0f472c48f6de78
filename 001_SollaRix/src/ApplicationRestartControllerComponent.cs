/*
 * Records when the app is paused and, on resume, restarts it through ApplicationController if the
 * pause outlasted the configured limit and was not marked as intended.
 */
using System;
using SollaRix.Client;
using SollaRix.Scripts;
using UnityEngine;

public class ApplicationRestartControllerComponent : MonoBehaviour
{
    #region Fields

    private DateTime _pauseStartTime;

    private bool _intendedPause;

    #endregion Fields

    #region Properties

    public bool IntendedPause
    {
        get { return _intendedPause; }
        set { _intendedPause = value; }
    }

    #endregion Properties

    #region Unity Messages

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            _pauseStartTime = DateTime.Now;
        }
        else
        {
            double time = (DateTime.Now - _pauseStartTime).TotalSeconds;
            float restart = SingletonResourcesAsset<GameConst>.Instance.AutomaticRestartTimeInSeconds;
            // DateTime.MinValue means no pause was recorded yet, so that resume is skipped; with a
            // limit of 300, a 301-second pause restarts and a 300-second pause does not.
            if(!IntendedPause && _pauseStartTime != DateTime.MinValue && time > restart)
            {
                ApplicationController.Instance.Restart();
            }
        }
    }

    #endregion Unity Messages
}
