// The host (not the engine): the main level's objects of the jobs with other players (J13 PvP, J14 revenge, J15
// replay, J17 visit, J18 leaderboards, J20 inbox) as the scene holds them; the engine stand-in fills the rest of
// their serialized references with placeholders.
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        static partial void BuildOtherPlayersObjects(GameObject uiRoot)
        {
            // The PvP preview (GameUI's and the map preview screen's one view): the next opponent is paid in gold.
            var pvpView = Child(uiRoot, "PvpView").AddComponent<PvpView>();
            SetField(pvpView, "_priceResourceType", ResourceTypes.Gold);
        }
    }
}
