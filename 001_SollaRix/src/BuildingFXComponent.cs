/*
 * Drives visual and audio feedback for a resource production building on the same GameObject.
 * Start finds the production component and subscribes to its Harvested event. Each harvest places
 * the harvest effect at the tile's midpoint and plays a gold or mana sound. Update polls IsBoosted
 * every frame, creating the boost effect when boosting begins and destroying it when boosting
 * ends. OnDestroy removes the harvest subscription.
 */
using Assets.Scripts.Client.FX.CityBuilder;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using UnityEngine;

public class BuildingFXComponent : MonoBehaviour
{
    [SerializeField]
    private GameObject _harvestEffect;

    [SerializeField]
    private GameObject _boostEffect;

    private ResourceProductionBuildingComponent _resourceProductionBuildingComponent;

    /// <summary>
    /// Null while no boost effect is shown. Update relies on this so that only one instance exists
    /// per boost.
    /// </summary>
    private GameObject _boostInstance;

    /// <summary>
    /// Reused while still alive. A harvest that arrives before the timed destroy moves the existing
    /// instance and queues another timed Destroy. After destruction, Unity's null check makes the
    /// next harvest create a new instance.
    /// </summary>
    private GameObject _harvestInstance;

    private void Start()
    {
        _resourceProductionBuildingComponent = GetComponent<ResourceProductionBuildingComponent>();
        if (_resourceProductionBuildingComponent == null)
        {
            Debug.LogError("ResourceProductionBuildingComponent missing", this);
            return;
        }

        if (_harvestEffect == null)
        {
            Debug.LogWarning("HarvestEffect is missing", this);
        }

        if (_boostEffect == null)
        {
            Debug.LogWarning("BoostEffect is missing", this);
        }

        _resourceProductionBuildingComponent.Harvested += OnHarvested;
    }

    private void OnHarvested(ResourceProductionBuildingComponent resourceProductionBuildingComponent)
    {
        var tileBounds = resourceProductionBuildingComponent.TileComponent.GetBounds();
        var last = GameMath.RealPosition(tileBounds[1]);
        var first = GameMath.RealPosition(tileBounds[0]);
        var averagePosition = (last + first) / 2f;

        var rotation = Quaternion.identity;

        // The sound still plays when no harvest prefab is set. A missing ParticleSystem, however,
        // returns early and skips the sound.
        if (_harvestEffect != null)
        {
            if (_harvestInstance == null)
            {
                _harvestInstance = Instantiate(_harvestEffect);
            }

            if (_harvestInstance == null)
            {
                Debug.LogError("Harvest FX is not instantiated!", this);
            }
            else
            {
                _harvestInstance.transform.position = averagePosition;
                _harvestInstance.transform.rotation = rotation;

                var particleSystem = _harvestInstance.GetComponentInChildren<ParticleSystem>();
                if (particleSystem == null)
                {
                    Debug.LogWarning("ParticleSystem is missing", this);
                    return;
                }

                var timeToDie = particleSystem.duration;
                // Parented to the building's parent, not to the building itself.
                _harvestInstance.transform.SetParent(transform.parent);
                Destroy(_harvestInstance, timeToDie);
            }
        }

        PlaySound((ResourceTypes)resourceProductionBuildingComponent.ResourceType);
    }

    /// <summary>
    /// The production component's resource type is cast to ResourceTypes. Only Gold and Mana have
    /// sounds, and every other type stays silent.
    /// </summary>
    private void PlaySound(ResourceTypes type)
    {
        switch (type)
        {
            case ResourceTypes.Gold:
                MusicManager.PlayGoldFillSound();
                break;
            case ResourceTypes.Mana:
                MusicManager.PlayElixirFillSound();
                break;
        }
    }

    private void Update()
    {
        if (_resourceProductionBuildingComponent.IsBoosted)
        {
            // A non-null instance blocks creation, so only one effect is made per boost period.
            if (_boostInstance == null && _boostEffect != null)
            {
                var tileBounds = _resourceProductionBuildingComponent.TileComponent.GetBounds();
                var last = GameMath.RealPosition(tileBounds[1]);
                var first = GameMath.RealPosition(tileBounds[0]);
                var averagePosition = (last + first) / 2f;

                _boostInstance = Instantiate(_boostEffect, averagePosition, Quaternion.identity) as GameObject;
                if (_boostInstance == null)
                {
                    Debug.LogError("Unable to instantiate BoostEffect");
                    return;
                }

                _boostInstance.transform.SetParent(transform.parent);
            }
        }
        else
        {
            // Destroyed objects compare equal to null in Unity, so the next boost creates a fresh
            // instance.
            if (_boostInstance != null)
            {
                Destroy(_boostInstance);
            }
        }
    }

    private void OnDestroy()
    {
        if (_resourceProductionBuildingComponent != null)
        {
            _resourceProductionBuildingComponent.Harvested -= OnHarvested;
        }
    }
}
