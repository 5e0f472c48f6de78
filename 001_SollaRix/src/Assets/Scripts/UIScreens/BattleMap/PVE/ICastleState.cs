/*
 * Castle state that can be initialized from map info, selected, deselected and disabled.
 */
using SollaRix.Services.Containers.Maps;

namespace Assets.Scripts.UIScreens.BattleMap.PVE
{
    public interface ICastleState
    {
        void Select();

        void Deselect();

        void Initialize(MapGeneralInfoContainer mapInfo);

        void Disable();
    }
}
