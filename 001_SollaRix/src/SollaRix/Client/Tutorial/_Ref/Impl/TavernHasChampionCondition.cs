/*
 * Reports whether a tavern matches the configured champion. A tavern matches when its ChampionId
 * equals _championId, or when _championId is 0 and its ChampionId is above zero. With
 * _tavernClientId 0, every tavern is checked and one match is enough. Otherwise only the tavern
 * with that client id is checked, and a missing one is logged and reported incomplete.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class TavernHasChampionCondition : TutorialConditionBase
    {
        [SerializeField] private int _tavernClientId;
        [SerializeField] private int _championId;

        public override bool IsComplete
        {
            get
            {
                if (_tavernClientId == 0)
                {
                    return TavernsManager.Instance.Taverns.Any(t=>(_championId == 0 && t.ChampionId > 0) || t.ChampionId == _championId);
                }

                var tavern = TavernsManager.Instance.Taverns.FirstOrDefault(t => t.ClientId == _tavernClientId);
                if (tavern == null)
                {
                    Debug.LogError("There is no Tavern with id: " + _tavernClientId);
                    return false;
                }

                return tavern.ChampionId == _championId || (_championId == 0 && tavern.ChampionId > 0);
            }
        }
    }
}
