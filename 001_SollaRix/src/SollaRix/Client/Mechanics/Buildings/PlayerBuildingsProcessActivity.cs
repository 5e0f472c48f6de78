/*
 * Advances the build timers of every in-progress building each frame by unscaled delta time and
 * finishes those that reach zero. Start, Stop and Destroy do nothing.
 */
using System;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings
{
    public sealed class PlayerBuildingsProcessActivity : IGameLogicActivity
    {
        private PlayerBuildingsProcessActivity()
        {
        }

        public static readonly PlayerBuildingsProcessActivity Instance = new PlayerBuildingsProcessActivity();

        void IGameLogicActivity.Start()
        {
        }


        void IGameLogicActivity.Update()
        {
            var dt = TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            int i = 0;
            // The index advances only for unfinished buildings, and Count is reread each pass, so
            // an entry that leaves Progress when finished does not make the loop skip the next
            // one.
            while (i < BuildingProcessScenario.Instance.Progress.Count)
            {
                var prog = BuildingProcessScenario.Instance.Progress[i];
                prog.BuildTimeElapsed += dt;
                prog.BuildTimeRemains -= dt;
                if (prog.BuildTimeRemains <= TimeSpan.Zero)
                {
                    BuildingProcessScenario.Instance.FinishBuilding(prog);
                }
                else
                {
                    i++;
                }
            }
        }

        void IGameLogicActivity.Stop()
        {
        }

        void IGameLogicActivity.Destroy()
        {
        }
    }
}
