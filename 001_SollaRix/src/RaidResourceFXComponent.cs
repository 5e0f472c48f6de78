/*
 * Spawns a temporary effect and plays a collection sound when the collectable on the same
 * GameObject raises Collected. The effect appears at this object's position, goes under its parent
 * and is destroyed after LifeTime seconds. The sound is chosen by checking the collected resources
 * in order: star, gold, mana, gems.
 */
using SollaRix.Client.Mechanics.Raid.Advancement.Collectables;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using UnityEngine;

public class RaidResourceFXComponent : MonoBehaviour
{
    public GameObject FxGameObject;

    /// <summary>
    /// Seconds the spawned effect lives before Destroy removes it.
    /// </summary>
    public float LifeTime;

    [Tooltip("Проигрывать звуки хранилищ.")]
    [SerializeField]
    private bool _playStorageSounds;

    [Tooltip("Проигрывать звуки звезды.")]
    [SerializeField]
    private bool _playStarSounds;

    private ResourceCollectableBaseComponent _raidResourceComponent;

    private void Start()
    {
        _raidResourceComponent = GetComponent<ResourceCollectableBaseComponent>();
        if (_raidResourceComponent != null)
        {
            _raidResourceComponent.Collected += RaidResourceComponentOnCollected;
        }
        else
        {
            Debug.LogError("RaidResourceComponent missing", this);
        }
    }

    private void OnDestroy()
    {
        if (_raidResourceComponent != null)
        {
            _raidResourceComponent.Collected -= RaidResourceComponentOnCollected;
        }
    }

    private void RaidResourceComponentOnCollected()
    {
        if (FxGameObject == null)
        {
            Debug.LogWarning("Death FX is missing!", this);
        }
        else
        {
            var go = Instantiate(FxGameObject, transform.position, Quaternion.identity) as GameObject;

            if (go == null)
            {
                Debug.LogError("Death FX is not instantiated!", this);
            }
            else
            {
                go.transform.SetParent(transform.parent);
                Destroy(go, LifeTime);
            }
        }

        // Exactly two resource entries play the star sound when star sounds are enabled. Otherwise
        // the checks fall through to the per-type sounds.
        if (_raidResourceComponent.Resources.Count == 2 && _playStarSounds)
        {
            MusicManager.PlayCharacterStarAchievedSound();
            return;
        }

        // Gold takes priority over mana when both are present, and _playStorageSounds selects the
        // storage variant.
        if (_raidResourceComponent.Resources.ContainsKey(ResourceTypes.Gold))
        {
            if (_playStorageSounds)
            {
                MusicManager.PlayCharacterStorageGoldCollectSound();
            }
            else
            {
                MusicManager.PlayCharacterGoldCollectSound();
            }

            return;
        }

        if (_raidResourceComponent.Resources.ContainsKey(ResourceTypes.Mana))
        {
            if (_playStorageSounds)
            {
                MusicManager.PlayCharacterStorageElixirCollectSound();
            }
            else
            {
                MusicManager.PlayCharacterElexirCollectSound();
            }
            return;
        }

        // Gems only log a warning, and any other resource just logs a message.
        if (_raidResourceComponent.Resources.ContainsKey(ResourceTypes.Gems))
        {
            Debug.LogWarning("No sound for gem collecting!", this);
            return;
        }

        Debug.Log("Unkown resource collected");
    }
}
