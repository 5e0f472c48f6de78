/*
 * Reports complete when the tavern with the configured client id has finished preparation and its
 * ChampionId equals _championId, or is above zero when _championId is 0. Unlike
 * TavernHasChampionCondition, a client id of 0 is looked up like any other. A tavern that is not
 * found is logged and reported incomplete.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class TavernIsTrainingChampionCondition : TutorialConditionBase
    {
        [SerializeField] private int _tavernClientId;
        [SerializeField] private int _championId;

        public override bool IsComplete
        {
            get
            {
                var tavern = TavernsManager.Instance.Taverns.FirstOrDefault(t => t.ClientId == _tavernClientId);
                if (tavern == null)
                {
                    Debug.LogError("There is no Tavern with id: " + _tavernClientId);
                    return false;
                }

                return (tavern.ChampionId == _championId || (_championId == 0 && tavern.ChampionId > 0)) &&
                    tavern.PreparationFinished;
            }
        }
    }
}
