/*
 * Tutorial marker whose target is resolved on every read. The target is the castle object that the
 * MapController on the same GameObject returns for the serialized map index, and this also works
 * in edit mode.
 */
using Assets.Scripts.UIScreens.BattleMap.PVE;
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    [ExecuteInEditMode]
    public sealed class MappveMarkerComponent : TutorialMarkerComponentGeneric<MappveMarkerComponent>
    {
        [SerializeField]
        private int _pveMapNumber;

        public override GameObject Target
        {
            get
            {
                var gm = GetComponent<MapController>();
                var castleObject = gm.GetCastleObjectByIndex(_pveMapNumber);
                return castleObject;
            }
        }
    }
}
