/*
 * Tutorial marker pointing at the child named AtackButton of the castle that the MapController on
 * the same GameObject returns for the serialized map index. It is resolved on every read, and it
 * yields null when either the castle or that child is missing.
 */
using Assets.Scripts.UIScreens.BattleMap.PVE;
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    [ExecuteInEditMode]
    public sealed class MappveMarkerRaidButtonComponent : TutorialMarkerComponentGeneric<MappveMarkerRaidButtonComponent>
    {
        [SerializeField]
        private int _pveMapNumber;

        public override GameObject Target
        {
            get
            {
                var gm = GetComponent<MapController>();

                var castleObject = gm.GetCastleObjectByIndex(_pveMapNumber);
                if (castleObject == null)
                {
                    return null;
                }

                var tr = castleObject.transform.FindChild("AtackButton");
                return tr != null ? castleObject.transform.FindChild("AtackButton").gameObject : null;
            }
        }
    }
}
