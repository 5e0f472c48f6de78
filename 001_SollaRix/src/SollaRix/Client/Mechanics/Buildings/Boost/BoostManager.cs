/*
 * Keeps a client-side copy of active building boosts and counts their timers down between server
 * updates. Start subscribes to the boost scenario's data event, whose handler rebuilds the avatar
 * list from the scenario's boost items. Update then adds each frame's time to elapsed, takes it
 * from remaining, and reports to the scenario any boost that has reached zero. Stop unsubscribes,
 * and Destroy drops the singleton so the next Instance read builds a fresh, empty one.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Boost
{
    public sealed class BoostManager : IGameLogicActivity
    {
        #region Constructors

        private BoostManager()
        {
        }

        #endregion Constructors

        #region Fields

        private static BoostManager _instance = new BoostManager();
        private readonly List<BoostEffectAvatar> _avatars = new List<BoostEffectAvatar>();

        #endregion Fields

        #region IGameLogicActivity implementation

        void IGameLogicActivity.Start()
        {
            BoostProcessScenario.Instance.BoostDataReceived += OnBoostDataReceived;
        }

        void IGameLogicActivity.Update()
        {
            // Uses unscaled delta, so the countdown keeps real-time pace even when the game's time
            // scale is changed or set to zero.
            var delta = TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            var boostProcessManager = BoostProcessScenario.Instance;

            for (int i = 0, count = _avatars.Count; i < count; i++)
            {
                var avatar = _avatars[i];

                avatar.TimeElapsed += delta;
                avatar.TimeRemains -= delta;

                // The avatar is not removed here, so BoostElapsed is called again on every frame
                // until new boost data replaces the list.
                if (avatar.TimeRemains <= TimeSpan.Zero)
                    boostProcessManager.BoostElapsed(avatar.ClientId);
            }
        }

        void IGameLogicActivity.Stop()
        {
            BoostProcessScenario.Instance.BoostDataReceived -= OnBoostDataReceived;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        #endregion IGameLogicActivity implementation

        #region Properties

        public static BoostManager Instance => _instance ?? (_instance = new BoostManager());

        #endregion Properties

        #region Methods

        /// <summary>
        /// Linear search by building client id. Returns null when no boost is held for that
        /// building.
        /// </summary>
        public BoostEffectAvatar GetAvatar(int clientId)
        {
            for (int i = 0, count = _avatars.Count; i < count; i++)
            {
                var avatar = _avatars[i];

                if (avatar.ClientId == clientId)
                    return avatar;
            }

            return null;
        }

        /// <summary>
        /// Check if the building is being boosted
        /// </summary>
        public bool IsBoosted(int clientId)
        {
            var boost = GetAvatar(clientId);
            // A building with no avatar, or whose timer has run out, counts as not boosted.
            return boost != null && boost.TimeRemains > TimeSpan.Zero;
        }

        #endregion Methods

        #region Methods (Event handlers)

        private void OnBoostDataReceived()
        {
            // The list is rebuilt from scratch, so the lookup below only merges entries repeated
            // within this batch. For a repeated client id, the later entry's times win.
            _avatars.Clear();

            foreach (var info in BoostProcessScenario.Instance.BoostInfoItems)
            {
                var avatar = GetAvatar(info.TbClientId);

                if (avatar == null)
                {
                    avatar = new BoostEffectAvatar
                    {
                        CatalogId = info.TbCatalogId,
                        ClientId = info.TbClientId
                    };

                    _avatars.Add(avatar);
                }

                avatar.TimeElapsed = info.ElpasedTime;
                avatar.TimeRemains = info.RamainsTime;
            }
        }

        #endregion Methods (Event handlers)
    }
}
