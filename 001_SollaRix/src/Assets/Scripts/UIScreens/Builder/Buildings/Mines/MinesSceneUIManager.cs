/*
 * Shows a clickable harvest marker over each gold or mana producer that holds sacks, and harvests
 * the producer when its marker is clicked or its tile is clicked for selection. Markers are cloned
 * from hidden templates when the production manager reports engaged cells. They are removed again
 * on the manager's clear events. Each frame, Update checks free storage per resource type, keeping
 * full types in _resourceBlocked and refused producers in _clicked, so their markers stay hidden
 * until storage frees up. The production and selection subscriptions exist only between a player
 * map load and unload, and markers are hidden while the editor is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.UIControllers;
using SollaRix;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Mechanics.Buildings.Resources.Storage;
using SollaRix.Client.Model;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using SollaRix.UIScreens.Builder.Buildings.Mines;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Buildings.Mines
{
  public sealed class MinesSceneUIManager : MonoBehaviour
  {
    public NotificationLabelComponent NotificationLabelComponent;
    public MinesSceneUIItemController GoldItemTemplate;
    public MinesSceneUIItemController ManaItemTemplate;
    public ResourcePopupControl GoldPopupTemplate;
    public ResourcePopupControl ManaPopupTemplate;

    /// <summary>
    /// Markers built by OnCellsEngaged, one per producer with sacks. OnCellsClear destroys and
    /// empties all of them, and OnClearProducerCells removes single entries.
    /// </summary>
    private readonly List<MinesSceneUIItemController> _items = new List<MinesSceneUIItemController>();
    /// <summary>
    /// One flag per resource type, indexed by the integer value of ResourceTypes, sized so that
    /// Mana is the last valid index.
    /// </summary>
    private readonly bool[] _resourceBlocked = new bool[(int) ResourceTypes.Mana + 1];
    /// <summary>
    /// Producers whose harvest was refused, or left sacks behind, because storage was full. Update
    /// drops a resource type's entries once that type has free capacity again.
    /// </summary>
    private readonly List<ClickedIdentifiers> _clicked = new List<ClickedIdentifiers>();
    /// <summary>
    /// Popups spawned by ItemOnClick, tracked so OnDisable can destroy any that are still alive.
    /// </summary>
    private readonly List<GameObject> _resourcePopups = new List<GameObject>();
    /// <summary>
    /// Read once when the component is constructed, so PlayerModel.Instance must already exist by
    /// then.
    /// </summary>
    private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

    /// <summary>
    /// Cleared while the editor is active, which makes Update hide even the available markers.
    /// </summary>
    private bool _canShowItems = true;

    /// <summary>
    /// Hides the four templates so that only their clones ever appear. It also subscribes to map
    /// and edit events, which OnDestroy removes.
    /// </summary>
    private void Awake()
    {
      if (GoldItemTemplate != null)
        GoldItemTemplate.gameObject.SetActive(false);
      else
        Debug.LogError("GoldItemTemplate reference missing", this);

      if (ManaItemTemplate != null)
        ManaItemTemplate.gameObject.SetActive(false);
      else
        Debug.LogError("ManaItemTemplate reference missing", this);

      if (GoldPopupTemplate != null)
        GoldPopupTemplate.gameObject.SetActive(false);
      else
        Debug.LogError("GoldPopupTemplate reference missing", this);

      if (ManaPopupTemplate != null)
        ManaPopupTemplate.gameObject.SetActive(false);
      else
        Debug.LogError("ManaPopupTemplate reference missing", this);

      // Production manager and selection events are not subscribed here; OnPlayerMapLoad adds
      // them.
      CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoad;
      CityBuilderController.Instance.PlayerMapUnload += OnPlayerMapUnload;

      EditController.Instance.Activated += OnActivated;
      EditController.Instance.Deactivated += OnDeactivated;
    }

    private void Update()
    {
      // Runs from Gold's integer value up to Mana, the last index; any slot below Gold is never
      // refreshed.
      for (var i = (int) ResourceTypes.Gold; i < _resourceBlocked.Length; i++)
      {
        // Zero or negative free capacity counts as blocked.
        var blocked = resources.GetFreeCapacity((ResourceTypes) i) <= 0;
        _resourceBlocked[i] = blocked;

        if (!blocked)
        {
          // j advances only when nothing is removed, because RemoveAt shifts the next entry into
          // slot j.
          for (var j = 0; j < _clicked.Count;)
          {
            var id = _clicked[j];
            if (id.ResourceType == i)
            {
              _clicked.RemoveAt(j);
            }
            else
            {
              j++;
            }
          }
        }
      }

      for (int i = 0, n = _items.Count; i < n; i++)
      {
        var item = _items[i];
        // The marker of the currently selected tile is always hidden.
        if (item.TileComponent == ObjectsDragController.Instance.SelectedComponent)
        {
          item.gameObject.SetActive(false);
          continue;
        }

        // The assignment sets IsAvailable and also serves as the test. A blocked marker whose
        // producer is not in _clicked keeps its current visibility, so it stays on screen as
        // unavailable.
        if (item.IsAvailable = !_resourceBlocked[item.Producer.ResourceType])
        {
          item.gameObject.SetActive(_canShowItems);
        } else if (IsClicked(item.Producer))
        {
          item.gameObject.SetActive(false);
        }
      }
    }

    /// <summary>
    /// Cleanup runs as a coroutine on GameLogic, because a coroutine started on this component
    /// while it is being disabled would not run.
    /// </summary>
    private void OnDisable()
    {
      if (GameLogic.Instance != null &&
          GameLogic.Instance.gameObject != null)
      {
        GameLogic.Instance.StartCoroutine(Destroy(_resourcePopups));
      }
    }

    /// <summary>
    /// Removing handlers that were never added does nothing in C#, so this is valid even if no map
    /// was ever loaded.
    /// </summary>
    private void OnDestroy()
    {
      CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoad;
      CityBuilderController.Instance.PlayerMapUnload -= OnPlayerMapUnload;

      EditController.Instance.Activated -= OnActivated;
      EditController.Instance.Deactivated -= OnDeactivated;

      var rpmm = ResourceProductionManager.Instance;

      rpmm.CellsClear -= OnCellsClear;
      rpmm.CellsEngaged -= OnCellsEngaged;
      rpmm.ClearProducerCells -= OnClearProducerCells;

      OnCellsClear();
    }

    /// <summary>
    /// Production and selection events are live only from here until OnPlayerMapUnload.
    /// </summary>
    private void OnPlayerMapLoad()
    {
      var rpmm = ResourceProductionManager.Instance;

      rpmm.CellsClear += OnCellsClear;
      rpmm.CellsEngaged += OnCellsEngaged;
      rpmm.ClearProducerCells += OnClearProducerCells;

      ObjectsDragController.Instance.ApproveSelectionChange += ApproveSelectionChange;

      // Builds markers at once for producers that already hold sacks when the map finishes
      // loading.
      OnCellsEngaged();
    }

    private void OnDeactivated(EditController arg1, bool arg2)
    {
      _canShowItems = true;
    }

    private void OnActivated(EditController arg1, MapContainer arg2)
    {
      _canShowItems = false;
    }

    /// <summary>
    /// The selection change goes ahead when true is returned. False is returned when the click on a
    /// marked tile was used for a harvest or a storage-full notice.
    /// </summary>
    private bool ApproveSelectionChange(TileComponent tileComponent)
    {
      if (tileComponent == null)
        return true;

      // Tiles without a marker, or producers without sacks, always approve the selection.
      var item = Find(tileComponent.Id);
      if (item != null)
      {
        var producer = item.Producer;
        if (producer.ResourceSacks.Count > 0)
        {
          // For example, with 0 free gold capacity, a gold producer is not harvested and the
          // branch at the bottom runs instead.
          var freeCapacity = resources.GetFreeCapacity((ResourceTypes) producer.ResourceType);
          if (freeCapacity > 0)
          {
            item.gameObject.SetActive(false);
            PlayHarvestSound(producer);
            ResourceStorageManager.Instance.Harvest(producer);

            GameUI.PlayerCastle.ShowPlayerData();

            // Sacks left after the harvest mean storage filled up partway. The producer is
            // recorded and the type is marked blocked at once, without waiting for the next
            // Update.
            if (producer.ResourceSacks.Count > 0)
            {
              freeCapacity = resources.GetFreeCapacity((ResourceTypes) producer.ResourceType);

              if (freeCapacity <= 0)
              {
                _clicked.Add(new ClickedIdentifiers {ClientId = item.Producer.ClientId , ResourceType = item.Producer.ResourceType});
                NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.LowlevelStorages, ((ResourceTypes)item.Producer.ResourceType).ToString());
                _resourceBlocked[producer.ResourceType] = true;
              }
            }
            else
            {
              // The producer is now empty. If it was already recorded, the selection goes through;
              // otherwise it is recorded and this click is consumed.
              if (IsClicked(producer))
              {
                return true;
              }

              _clicked.Add(new ClickedIdentifiers { ClientId = item.Producer.ClientId, ResourceType = item.Producer.ResourceType });
            }

            return false;
          }

          // Storage was already full. The first click hides the marker, records the producer and
          // shows the notice; a later click on that recorded producer selects the tile.
          if (IsClicked(producer))
          {
            return true;
          }

          item.gameObject.SetActive(false);
          _clicked.Add(new ClickedIdentifiers { ClientId = item.Producer.ClientId, ResourceType = item.Producer.ResourceType });
          NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.LowlevelStorages, ((ResourceTypes)item.Producer.ResourceType).ToString());

          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Updates the one marker on the given producer's tile. With sacks left, it is hidden only if
    /// storage for its type is full. With no sacks left, it is removed and destroyed.
    /// </summary>
    private void OnClearProducerCells(ResourceProductionBuildingComponent component)
    {
      for (int i = 0, n = _items.Count; i < n; i++)
      {
        var item = _items[i];

        if (item.TileComponent != component.TileComponent)
          continue;

        if (component.ResourceSacks.Count > 0)
        {
          if (resources.GetFreeCapacity((ResourceTypes) component.ResourceType) <= 0)
          {
            item.gameObject.SetActive(false);
          }
        }
        else
        {
          _items.RemoveAt(i);
          item.gameObject.Destroy();
        }
        // Stops after the first match, which also keeps the loop from reading past the shortened
        // list after RemoveAt.
        break;
      }
    }

    /// <summary>
    /// Rebuilds every marker from scratch. The templates are switched on only while cloning, so the
    /// clones start active, and are switched off again afterwards.
    /// </summary>
    private void OnCellsEngaged()
    {
      OnCellsClear();

      var pros = ResourceProductionManager.Instance.Producers;

      GoldItemTemplate.gameObject.SetActive(true);
      ManaItemTemplate.gameObject.SetActive(true);

      // Both capacities are read once before the loop, so every marker of a given type gets the
      // same IsAvailable.
      var manaFreeCapacity = resources.GetFreeCapacity(ResourceTypes.Mana);
      var goldFreeCapacity = resources.GetFreeCapacity(ResourceTypes.Gold);

      for (int i = 0, n = pros.Count; i < n; i++)
      {
        var pro = pros[i];

        // Producers with no sacks get no marker.
        if (pro.ResourceSacks.Count <= 0)
          continue;

        MinesSceneUIItemController template;
        int freeCapacity;

        switch ((ResourceTypes) pro.ResourceType)
        {
          case ResourceTypes.Gold:
            template = GoldItemTemplate;
            freeCapacity = goldFreeCapacity;
            break;
          case ResourceTypes.Mana:
            template = ManaItemTemplate;
            freeCapacity = manaFreeCapacity;
            break;
          // Resource types other than gold and mana get no marker.
          default:
            continue;
        }

        var item = Instantiate(template);
        item.transform.parent = transform;
        item.transform.localScale = Vector3.one;
        item.IsAvailable = freeCapacity > 0;
        item.Click += ItemOnClick;
        item.AnchorTo(pro);

        // A marker on the selected tile is hidden. On a blocked type, it is shown unless its
        // producer is in _clicked. Otherwise it stays active as cloned.
        if (item.TileComponent != ObjectsDragController.Instance.SelectedComponent)
        {
          if (_resourceBlocked[pro.ResourceType])
          {
            item.gameObject.SetActive(!IsClicked(pro));
          }
        }
        else
        {
          item.gameObject.SetActive(false);
        }

        _items.Add(item);
      }

      GoldItemTemplate.gameObject.SetActive(false);
      ManaItemTemplate.gameObject.SetActive(false);
    }

    /// <summary>
    /// Harvests through the producer found from the marker's tile and shows the harvested amount in
    /// a popup. When storage is full, it records the producer and shows the notice instead.
    /// </summary>
    private void ItemOnClick(MinesSceneUIItemController item)
    {
      var producer = ResourceProductionManager.Instance.GetProductionBuildingComponent(item.TileComponent);

      // No producer registered for the tile means the click does nothing.
      if (producer == null)
        return;

      var resourceType = (ResourceTypes) producer.ResourceType;
      var freeCapacity = resources.GetFreeCapacity(resourceType);
      if (freeCapacity > 0)
      {
        item.gameObject.SetActive(false);
        PlayHarvestSound(producer);
       
        // Harvest returns the amount that the popup displays, formatted with the invariant
        // culture.
        var amount = ResourceStorageManager.Instance.Harvest(producer);

        if (resourceType == ResourceTypes.Gold && GoldPopupTemplate != null)
        {
          var popup = Instantiate(GoldPopupTemplate);
          popup.gameObject.SetActive(true);
          // Popups are placed under the template's parent so they share its UI hierarchy.
          popup.transform.parent = GoldPopupTemplate.transform.parent;
          popup.transform.localScale = Vector3.one;
          popup.Text = amount.ToString(CultureInfo.InvariantCulture);
          popup.AnchorTo(producer.TileComponent);
          _resourcePopups.Add(popup.gameObject);
        }
        else if (resourceType == ResourceTypes.Mana && ManaPopupTemplate != null)
        {
          var popup = Instantiate(ManaPopupTemplate);
          popup.gameObject.SetActive(true);
          popup.transform.parent = ManaPopupTemplate.transform.parent;
          popup.transform.localScale = Vector3.one;
          popup.Text = amount.ToString(CultureInfo.InvariantCulture);
          popup.AnchorTo(producer.TileComponent);
          _resourcePopups.Add(popup.gameObject);
        }

        GameUI.PlayerCastle.ShowPlayerData();

        // As in ApproveSelectionChange, sacks left over mean storage filled up mid-harvest.
        if (producer.ResourceSacks.Count > 0)
        {
          freeCapacity = resources.GetFreeCapacity((ResourceTypes) producer.ResourceType);

          if (freeCapacity <= 0)
          {
            _clicked.Add(new ClickedIdentifiers {ClientId = item.Producer.ClientId, ResourceType = item.Producer.ResourceType});
            NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.LowlevelStorages, ((ResourceTypes)item.Producer.ResourceType).ToString());
            _resourceBlocked[producer.ResourceType] = true;
          }
        }
      }
      else
      {
        // Storage was full when clicked: the marker hides and stays hidden while the producer
        // remains in _clicked.
        item.gameObject.SetActive(false);
        _clicked.Add(new ClickedIdentifiers { ClientId = item.Producer.ClientId, ResourceType = item.Producer.ResourceType });
        NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.LowlevelStorages, ((ResourceTypes)item.Producer.ResourceType).ToString());
      }
    }

    /// <summary>
    /// Unity's overloaded null check skips markers that are already destroyed; the list is emptied
    /// either way.
    /// </summary>
    private void OnCellsClear()
    {
      for (int i = 0, n = _items.Count; i < n; i++)
      {
        var item = _items[i];
        if (item != null && item.gameObject != null)
        {
          item.gameObject.Destroy();
        }
      }

      _items.Clear();
    }

    /// <summary>
    /// Mirrors OnPlayerMapLoad's subscriptions and then discards all markers.
    /// </summary>
    private void OnPlayerMapUnload()
    {
      var rpmm = ResourceProductionManager.Instance;

      rpmm.CellsClear -= OnCellsClear;
      rpmm.CellsEngaged -= OnCellsEngaged;
      rpmm.ClearProducerCells -= OnClearProducerCells;

      ObjectsDragController.Instance.ApproveSelectionChange -= ApproveSelectionChange;

      OnCellsClear();
    }

    /// <summary>
    /// Matches on ClientId alone; the stored ResourceType is used only by Update.
    /// </summary>
    private bool IsClicked(ResourceProductionBuildingComponent producer)
    {
      for (int i = 0, n = _clicked.Count; i < n; i++)
      {
        var id = _clicked[i];
        if (id.ClientId == producer.ClientId)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Returns the first marker whose tile Id equals the argument, or null when none matches or a
    /// marker has no tile.
    /// </summary>
    private MinesSceneUIItemController Find(int clientId)
    {
      for (int i = 0, n = _items.Count; i < n; i++)
      {
        var item = _items[i];
        if (item.TileComponent != null && item.TileComponent.Id == clientId)
        {
          return item;
        }
      }

      return null;
    }

    /// <summary>
    /// Only gold and mana have a collecting sound; other types play nothing.
    /// </summary>
    private void PlayHarvestSound(ResourceProductionBuildingComponent producer)
    {
      // ReSharper disable once SwitchStatementMissingSomeCases
      switch ((ResourceTypes) producer.ResourceType)
      {
        case ResourceTypes.Gold:
          MusicManager.PlayGoldCollectingSound();
          break;
        case ResourceTypes.Mana:
          MusicManager.PlayElexirCollectingSound();
          break;
      }
    }

    private struct ClickedIdentifiers
    {
      public int ClientId;
      public int ResourceType;
    }

    /// <summary>
    /// Waits one frame, then destroys each object and empties the passed collection, which is
    /// _resourcePopups itself.
    /// </summary>
    private static IEnumerator Destroy(ICollection<GameObject> objects)
    {
      yield return null;

      foreach (var obj in objects)
      {
        obj.Destroy();
      }

      objects.Clear();
    }
  }
}
