/*
 * Shows an Upgrade status icon over each free magic forge that has upgrades available. The icon is
 * removed when the forge is busy, has a running process, or is selected, and all icons are removed
 * while the editor is active. OnMagicForgesListUpdated re-evaluates every forge whenever the forge
 * list changes, the selection changes outside edit mode, or edit mode ends. Edit mode starting and
 * the component being disabled hand back every icon through PushAll.
 */
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using SollaRix.Services.Containers.TowerBuildings.Develop;

namespace Assets.Scripts.UIScreens.Builder.Buildings.StatusIcons.StatusControllers
{
  public sealed class UIMagicForgesStatusController : SollaRix.UIScreens.Builder.Buildings.StatusIcons.UIBuildingStatusIconsControllerBase
  {
    /// <summary>
    /// The text placed on each icon when it is pulled.
    /// </summary>
    public string UpgradeText = "Upgrade";

    /// <summary>
    /// Every subscription here is removed in OnDisable.
    /// </summary>
    private void OnEnable()
    {
      MagicForgesManager.Instance.MagicForgesListUpdated += OnMagicForgesListUpdated;
      EditController.Instance.Activated += EditOnActivated;
      EditController.Instance.Deactivated += EditOnDeactivated;
      ObjectsDragController.Instance.SelectedContainerChanged += OnSelectedContainerChanged;
    }

    private void OnSelectedContainerChanged(ObjectsDragController objectsDragController, SollaRix.Client.CityBuilder.TileComponent tileComponent)
    {
      if (!EditController.Instance.Active)
      {
        OnMagicForgesListUpdated();
      }
    }

    private void OnDisable()
    {
      MagicForgesManager.Instance.MagicForgesListUpdated -= OnMagicForgesListUpdated;
      EditController.Instance.Activated -= EditOnActivated;
      EditController.Instance.Deactivated -= EditOnDeactivated;
      ObjectsDragController.Instance.SelectedContainerChanged -= OnSelectedContainerChanged;
      PushAll();
    }

    private void EditOnDeactivated(EditController editController, bool b)
    {
      OnMagicForgesListUpdated();
    }

    private void EditOnActivated(EditController editController, MapContainer mapContainer)
    {
      PushAll();
    }

    private void OnMagicForgesListUpdated()
    {
      // Icons are never added during edit mode, matching the PushAll done on activation.
      if (EditController.Instance.Active)
        return;

      MapContainer mc;
      // Without a loaded player map there are no tiles to attach icons to.
      if ((mc = PlayerMapLoader.Instance.MapContainer) == null)
        return;

      var forgesList = MagicForgesManager.Instance.MagicForges;
      foreach (var forge in forgesList)
      {
        // Looked up before any Push or Pull, so it reflects the state at the start of this pass.
        var have = Icons.ContainsKey(forge.ClientId);

        var tc = mc.TileComponent(forge.ClientId);

        if (tc == null)
          continue;

        var process = BuildingsManager.Instance.GetProcess(forge.ClientId);

        // Selection or a running process takes priority and removes the icon whatever the forge's
        // state.
        if (ObjectsDragController.Instance.SelectedComponent == tc || process != null)
        {
          Push(tc);
        }
        else if (forge.IsFree && forge.HaveAnyAvailableUpgrades && !have)
        {
          var icon = Pull(tc);
          icon.Text = UpgradeText;
          icon.HideResourceIcon();
        }
        else if (!forge.IsFree && have)
        {
          Push(tc);
        }
      }
    }
  }
}
