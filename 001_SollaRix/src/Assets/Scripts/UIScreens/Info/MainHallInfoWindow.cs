/*
 * Fills the main hall popup with the current resource capacities, maximum energy, restore speed
 * and the player's current energy. In upgrade mode it hides the energy block and appends each
 * capacity's increase at the next level. It also lists the technologies that are new or increased
 * at the next town hall level. Technology cells are cloned from a template into a grid and kept in
 * a list between calls. After each upgrade showing, only the cells that are visible stay in that
 * list.
 */
using System.Linq;
using Assets.Scripts.Client.Mechanics.Buildings.TechnologicalTree;
using Assets.Scripts.UIScreens.Info.MainHallInfo;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.UIScreens.Info
{
    public class MainHallInfoWindow : IInfoWindow
    {
        public MainHallInfoWindowControls Controls;

        /// <summary>
        /// Technology views under Grid; after an upgrade showing, every entry is an active cell,
        /// because inactive ones are destroyed.
        /// </summary>
        private readonly System.Collections.Generic.List<UnlockableTechnology> _technologies =
            new System.Collections.Generic.List<UnlockableTechnology>(5);

        public void Show(int buildingId, bool showUpgradeInfo)
        {
            var item = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);
            Controls.Window.gameObject.SetActive(true);
            Controls.ElixirStorageCapacity.text = item.ManaCapacity.ToUIString();
            Controls.GoldStorageCapacity.text = item.GoldCapacity.ToUIString();
            Controls.EnergyMax.text = item.MaxEnergy.ToUIString(decimalPlaces: 0);
            Controls.EnergyRestoreSpeed.text = item.EnergyRestoreSpeed.ToUIString(decimalPlaces: 0);
            Controls.Energy.text = PlayerIdentityScenario.Instance.Player.Energy.ToUIString(decimalPlaces: 0);
            Controls.EnergyContainer.gameObject.SetActive(!showUpgradeInfo);
            Controls.TechnologiesContainer.SetActive(showUpgradeInfo);

            if (showUpgradeInfo)
            {
                var nextItem = ReferenceDataScenario.Instance.GetCatalogItem(item.NextLevelId);

                // At the last level every technology view is destroyed and the container is
                // hidden; the capacity labels keep only their current values, with no increase.
                if (nextItem == null)
                {
                    while (_technologies.Any())
                    {
                        _technologies[0].gameObject.Destroy();
                        _technologies.RemoveAt(0);
                    }

                    Controls.TechnologiesContainer.SetActive(false);
                    return;
                }

                // Each label becomes "current + increase", where the increase is the next level's
                // value minus the current one.
                Controls.ElixirStorageCapacity.text += " + " + (nextItem.ManaCapacity - item.ManaCapacity).ToUIString();
                Controls.GoldStorageCapacity.text += " + " + (nextItem.GoldCapacity - item.GoldCapacity).ToUIString();
                Controls.EnergyMax.text += " + " + (nextItem.MaxEnergy - item.MaxEnergy).ToUIString(decimalPlaces: 0);
                Controls.EnergyRestoreSpeed.text += " + " +
                    (nextItem.EnergyRestoreSpeed - item.EnergyRestoreSpeed).ToUIString(decimalPlaces: 0);

                // The technology comparison uses BuildingProcessScenario's town hall level and
                // that level plus one, not the level of the catalog item being shown.
                var availableTechnologies =
                    ReferenceDataScenario.Instance.TechnologyTree.GetTechnologiesAtMainHallLevel(BuildingProcessScenario.Instance.TownHallLevel).ToList();
                var unlockableTechnologies =
                    ReferenceDataScenario.Instance.TechnologyTree.GetTechnologiesAtMainHallLevel(BuildingProcessScenario.Instance.TownHallLevel + 1).ToList();

                for (int i = 0; i < unlockableTechnologies.Count; i++)
                {
                    if (i >= _technologies.Count)
                    {
                        CreateTechnologyView();
                    }

                    // Passes the current technology with the same CatalogId as the old one, or
                    // null when there is none, so the cell shows "New".
                    _technologies[i].ShowTechnology(unlockableTechnologies[i],
                        availableTechnologies
                            .FirstOrDefault(tech => tech.CatalogId == unlockableTechnologies[i].CatalogId));
                }

                // Cells beyond this call's list are deactivated here and then removed by the
                // cleanup below.
                for (int i = unlockableTechnologies.Count; i < _technologies.Count; i++)
                {
                    _technologies[i].gameObject.SetActive(false);
                }

                // Collects every inactive cell, including those that ShowTechnology hid because
                // the amount did not grow, and destroys them, so later calls recreate cells as
                // needed.
                var disabledTechnologies = _technologies.Where(technology => !technology.gameObject.activeSelf).ToList();

                while (disabledTechnologies.Any())
                {
                    _technologies.Remove(disabledTechnologies[0]);
                    disabledTechnologies[0].gameObject.Destroy();
                    disabledTechnologies.RemoveAt(0);
                }

                // The grid layout is queued through GameLogic's EndOfFrame instead of running
                // right away, so it runs once after the cells are shown, hidden and removed.
                GameLogic.Instance.EndOfFrame(Controls.Grid.Reposition);
            }
        }

        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }

        /// <summary>
        /// Clones the template under the grid, activates it and appends it to the list; if the
        /// clone fails, only an error is logged and nothing is added.
        /// </summary>
        private void CreateTechnologyView()
        {
            var technology = Object.Instantiate(Controls.TechnologyTemplate);

            if (technology == null)
            {
                Debug.LogError("Unable to instantiate sprite!");
                return;
            }

            technology.transform.SetParent(Controls.Grid.transform, false);
            technology.gameObject.SetActive(true);

            _technologies.Add(technology);
        }
    }

    [System.Serializable]
    public sealed class MainHallInfoWindowControls
    {
        public UIWidget Window;

        public UILabel ElixirStorageCapacity;
        public UILabel GoldStorageCapacity;

        public UILabel Energy;
        public UIWidget EnergyContainer;
        public UILabel EnergyMax;
        public UILabel EnergyRestoreSpeed;

        public GameObject TechnologiesContainer;
        public UnlockableTechnology TechnologyTemplate;
        public UIGrid Grid;

    }
}
