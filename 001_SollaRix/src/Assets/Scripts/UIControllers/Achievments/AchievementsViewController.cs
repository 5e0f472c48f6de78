/*
 * Builds and maintains the scrolling list of achievement views. Awake checks the inspector
 * references. Initialize then joins the player's achievement records and pending rewards with the
 * design data from ReferenceDataScenario into AchievementData items, filters them so each normal
 * chain shows one tier and the daily set shows one of today's items plus non-today ones, and
 * creates one view per item under the grid. Afterwards, the manager's AchievementsReceived and
 * AchievementComplete events update progress and unlock reward buttons on existing views. Each
 * view's RewardTaken event moves that view to the next tier, removes it or marks it complete, and
 * OnEnable refreshes from the current container and requests fresh data.
 */
using Assets.Scripts.UIControllers.Achievements;
using SollaRix;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Achievement;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Achievments
{
    public class AchievementsViewController : MonoBehaviour
    {
        [SerializeField]
        private AchievementView _itemTemplate;

        [SerializeField]
        private UIScrollView _scrollView;

        [SerializeField]
        private UIGrid _grid;

        /// <summary>
        /// One entry per created view, in sorted order; every lookup by design id searches this
        /// list. Views destroyed in ViewOnRewardTaken are not removed from it, which is why
        /// OnDestroy skips null entries.
        /// </summary>
        private List<AchievementView> _achievmentViews;

        /// <summary>
        /// Centres the scroll view on the first view with this design id; does nothing when no view
        /// has it, e.g. a tier filtered out by RemoveExtraData.
        /// </summary>
        public void CenterOnItem(int designId)
        {
            var view = _achievmentViews.FirstOrDefault(item => item.Data.DesignId == designId);
            if (view != null)
            {
                _scrollView.CenterOn(view.transform);
            }
        }

        /// <summary>
        /// Returns the matching view's reward object, or null when no view has that design id.
        /// </summary>
        public GameObject GetRewardObject(int designId)
        {
            var view = _achievmentViews.FirstOrDefault(item => item.Data.DesignId == designId);
            return view != null ? view.RewardTransform : null;
        }

        /// <summary>
        /// Any missing reference stops setup: no views are built and no manager events are
        /// subscribed.
        /// </summary>
        private void Awake()
        {
            if (_grid == null)
            {
                Debug.LogError("Grid reference missing");
                return;
            }

            if (_itemTemplate == null)
            {
                Debug.LogError("ItemTemplate reference missing");
                return;
            }

            if (_scrollView == null)
            {
                Debug.LogError("ScrollView reference missing");
                return;
            }

            // Initialize runs before the subscriptions and reads PlayerAchievementsContainer
            // directly, so the manager's container must already be set when this object wakes.
            Initialize();
            AchievementsManager.Instance.AchievementComplete += OnAchievementComplete;
            AchievementsManager.Instance.AchievementsReceived += OnAchievementsReceived;
        }

        private void OnEnable()
        {
            // Re-applies the cached container to the existing views right away, then calls
            // RequestAchievements; the AchievementsReceived handler subscribed in Awake applies
            // any newer container.
            OnAchievementsReceived(AchievementsManager.Instance.PlayerAchievementsContainer);
            AchievementsManager.Instance.RequestAchievements();
        }

        private void OnDestroy()
        {
            AchievementsManager instance = AchievementsManager.Instance;

            // Guards against a null manager instance, e.g. when the manager is destroyed before
            // this object.
            if (instance != null)
            {
                AchievementsManager.Instance.AchievementComplete -= OnAchievementComplete;
                AchievementsManager.Instance.AchievementsReceived -= OnAchievementsReceived;
            }

            foreach (AchievementView view in _achievmentViews)
            {
                // The Unity null check skips views already destroyed by ViewOnRewardTaken.
                if (view != null)
                    view.RewardTaken -= ViewOnRewardTaken;
            }
            _achievmentViews.Clear();
        }

        // We must show only daily achievement that user is able to complete today
        // when all daily achievements are completed reset and show as usual
        // achievements with lower tier and which already have appropriate reward, shouldn't be shown :)
        private IEnumerable<AchievementData> RemoveExtraDailyAchievements(IEnumerable<AchievementData> incomingData)
        {
            // Works on a copy of the daily items; each of today's items is removed from it while
            // scanning, so afterwards it holds only non-today daily items.
            var daily = incomingData.Where(d => d.IsDaily).ToList();

            var resultList = new List<AchievementData>();

            // Today's item with the highest tier, used as the fallback when every one of today's
            // items has its reward taken and has reached its final value.
            AchievementData lastTierDailyAchievement = null;
            // Today's item with the lowest tier among those still in progress or with an untaken
            // reward; this is the one shown.
            AchievementData firstNotTakenCompletedDailyAchievement = null;

            for (int i = 0; i < daily.Count; i++)
            {
                // today daily achievements
                if (daily[i].IsTodayAchievement)
                {
                    // we need to choose daily achievement with highest tier
                    if (lastTierDailyAchievement == null || lastTierDailyAchievement.Tier < daily[i].Tier)
                    {
                        lastTierDailyAchievement = daily[i];
                    }

                    // we need to choose daily first not taken and completed achievement
                    if(!daily[i].IsRewardTaken || daily[i].Progress < daily[i].FinalValue)
                    {
                        if (firstNotTakenCompletedDailyAchievement == null ||
                            firstNotTakenCompletedDailyAchievement.Tier > daily[i].Tier)
                        {
                            firstNotTakenCompletedDailyAchievement = daily[i];
                        }
                    }

                    // Removing at i and stepping i back makes the loop visit the element that
                    // shifted into i, e.g. removing index 2 of 5 moves the old index 3 into 2.
                    daily.RemoveAt(i);
                    --i;
                }
            }

            // When all of today's items are done, the highest tier is shown instead. With no today
            // item at all, the result is empty and the non-today daily items are dropped too.
            if (firstNotTakenCompletedDailyAchievement == null)
            {
                if (lastTierDailyAchievement == null)
                {
                    Debug.LogError("Today DailyAchievements wasn't supplied!");
                    return resultList;
                }

                firstNotTakenCompletedDailyAchievement = lastTierDailyAchievement;
            }

            // Exactly one of today's items is shown.
            resultList.Add(firstNotTakenCompletedDailyAchievement);

            // Not daily achievements (yesterday achievements) must be first shown by tier increase
            if (daily.Count > 0)
            {
                int lastIndex = 0;
                // Tiers 1 to 3 are walked in order, so non-today items are appended by increasing
                // tier; items with any other tier are never added.
                for (int j = 0; j < 3; j++)
                {
                    var dailyTierAchievements = daily.Where(d => d.Tier == j + 1).ToList();

                    for (int k = 0; k < dailyTierAchievements.Count - lastIndex; k++)
                    {
                        resultList.Add(dailyTierAchievements[k]);
                    }

                    lastIndex += dailyTierAchievements.Count;
                }
            }

            return resultList;
        }

        /// <summary>
        /// Follows each non-daily chain from its tier-1 item through a work queue. An item whose
        /// progress is full and whose reward is taken is replaced by the item for its
        /// NextAchievementId, looked up in incomingData. Each chain therefore yields its first
        /// unfinished or unclaimed tier, or its last tier if all are done. For example, with tier 1
        /// done and claimed and tier 2 at 3 of 10, only tier 2 is returned.
        /// </summary>
        private IEnumerable<AchievementData> RemoveExtraNormalAchievements(List<AchievementData> incomingData)
        {
            var resultList = new List<AchievementData>();
            var data = incomingData.Where(d => (d.Tier == 1 && !d.IsDaily)).ToList();

            while (data.Count > 0)
            {
                // Shown if it is still in progress or its reward has not been taken.
                if (data[0].Progress < data[0].FinalValue || !data[0].IsRewardTaken)
                {
                    resultList.Add(data[0]);
                }
                else
                {
                    // Finished and claimed, so the design data decides which tier follows.
                    var designData = ReferenceDataScenario.Instance
                                            .AchievmentsData.FirstOrDefault(
                                                d => d.Id == data[0].DesignId);
                    // A missing design entry, or a missing item for the next tier, drops the whole
                    // chain from the result.
                    if (designData == null)
                    {
                        Debug.LogError("Unable to find design data for achievement with id: " + data[0].DesignId);
                    }
                    else if (designData.NextAchievementId > 0)
                    {
                        var anotherData = incomingData.FirstOrDefault(d => d.DesignId == designData.NextAchievementId);
                        if (anotherData == null)
                        {
                            Debug.LogError("Unable to find design data for next achievement with id: " + designData.NextAchievementId);
                        }
                        else
                        {
                            // Queued at the end and checked in a later pass before the queue
                            // empties.
                            data.Add(anotherData);
                        }
                    }
                    else
                    {
                        // Last tier of the chain, shown even though it is finished.
                        resultList.Add(data[0]);
                    }
                }

                data.RemoveAt(0);
            }

            return resultList;
        }

        /// <summary>
        /// Merges the filtered normal and daily sets and sorts them by Position; views are created
        /// in this order.
        /// </summary>
        private List<AchievementData> RemoveExtraData(List<AchievementData> data)
        {
            var resultList = new List<AchievementData>();

            resultList.AddRange(RemoveExtraNormalAchievements(data));
            resultList.AddRange(RemoveExtraDailyAchievements(data));

            return resultList.OrderBy(d => d.Position).ToList();
        }

        /// <summary>
        /// Touches only views that already exist: records without a view, such as filtered or
        /// unreached tiers, are skipped, and no view is added or removed. Progress is applied
        /// first, then each pending reward unlocks its view's button.
        /// </summary>
        private void OnAchievementsReceived(PlayerAchievementsContainer playerAchievementsContainer)
        {
            foreach (var playerAchievement in playerAchievementsContainer.PlayerAchievements)
            {
                var item = _achievmentViews.FirstOrDefault(v => v.Data.DesignId == playerAchievement.AchievementId);

                if (item == null) continue; 

                item.UpdateProgress(playerAchievement.CurrentProgress);
            }

            foreach (var playerAchievementReward in playerAchievementsContainer.PlayerAchievementRewards)
            {
                var item = _achievmentViews.FirstOrDefault(v => v.Data.DesignId == playerAchievementReward.AchievementId);

                if (item == null) continue;

                item.UnlockRewardButton();
            }
        }

        /// <summary>
        /// A completion for a tier that has no view is logged as a warning and ignored.
        /// </summary>
        private void OnAchievementComplete(int achievementId)
        {
            var item = _achievmentViews.FirstOrDefault(a => a.Data.DesignId == achievementId);
            
            if (item == null)
            {
                Debug.LogWarning("Completing achievement without View. Probable cause: user didn't take a reward for previous tier.");
                return;
            }

            item.UnlockRewardButton();
        }

        private void Initialize()
        {
            // Inner join, so player records without design data yield no item. The eleventh
            // argument is true only when the server marks the record completed and its progress
            // reaches the design Count.
            var data = AchievementsManager.Instance.PlayerAchievementsContainer.
                PlayerAchievements.Join(ReferenceDataScenario.Instance.AchievmentsData,
                                        playerAchievement => playerAchievement.AchievementId,
                                        designAchievment => designAchievment.Id,
                                        (playerAchievement, designAchievment) => new AchievementData(playerAchievement.Id,
                                                                                                     playerAchievement.AchievementId,
                                                                                                     designAchievment.Order,
                                                                                                     designAchievment.Name,
                                                                                                     designAchievment.Description,
                                                                                                     designAchievment.CrystalsReward,
                                                                                                     designAchievment.Daily,
                                                                                                     !designAchievment.ComingSoon,
                                                                                                     designAchievment.Tier,
                                                                                                     designAchievment.Count,
                                                                                                     playerAchievement.Completed && (playerAchievement.CurrentProgress >= designAchievment.Count),
                                                                                                     playerAchievement.CurrentProgress,
                                                                                                     playerAchievement.RemainTime)).ToList();

            // Add game startup rewards form achievements and not completed achievements
            var rewards = AchievementsManager.Instance.PlayerAchievementsContainer.
                PlayerAchievementRewards.ToList();

            // Each record with a pending reward is flagged as not taken, and that reward is
            // removed from the working copy, leaving only rewards without a matching record. Only
            // the first matching reward is removed per record, so a duplicate reward entry stays
            // and is joined below as its own item.
            foreach (var d in data)
            {
                var reward = rewards.FirstOrDefault(r => r.AchievementId == d.DesignId);
                if (reward == null) continue;

                d.IsRewardTaken = false;
                rewards.Remove(reward);
            }

            // join rewards data. Because since last startup some achievemnts could get upgraded
            // and because of that not be in Player achievements list

            // At this moment rewards list will contain only rewards readt to be taken since player last logged in
            // they have to be shown bluck and marked as TakenReward = false
            data = data.Union(rewards.Join(ReferenceDataScenario.Instance.AchievmentsData,
                                        playerAchievement => playerAchievement.AchievementId,
                                        designAchievment => designAchievment.Id,
                                        (playerAchievement, designAchievment) => new AchievementData(playerAchievement.Id,
                                                                                                     playerAchievement.AchievementId,
                                                                                                     designAchievment.Order,
                                                                                                     designAchievment.Name,
                                                                                                     designAchievment.Description,
                                                                                                     designAchievment.CrystalsReward,
                                                                                                     designAchievment.Daily,
                                                                                                     !designAchievment.ComingSoon,
                                                                                                     designAchievment.Tier,
                                                                                                     designAchievment.Count,
                                                                                                     false,
                                                                                                     designAchievment.Count,
                                                                                                     TimeSpan.Zero))).ToList();

            // By now data also holds one item per leftover reward, built with progress equal to
            // the design Count and zero remaining time; RemoveExtraData picks which items are
            // shown.
            var finalData = RemoveExtraData(data);

            // Capacity matches the filtered count, and views are added in the sorted order.
            _achievmentViews = new List<AchievementView>(finalData.Count);
            foreach (var datum in finalData)
            {
                _achievmentViews.Add(CreateView(datum));
            }

            // Lays out the new children and scrolls back to the start.
            _grid.Reposition();
            _scrollView.ResetPosition();
        }

        private AchievementView CreateView(AchievementData data)
        {
            var item = Instantiate(_itemTemplate);

            item.SetData(data);
            // Passing false for worldPositionStays keeps the clone's local transform values
            // relative to the grid.
            item.transform.SetParent(_grid.transform, false);
            item.gameObject.SetActive(true);

            // Every created view is subscribed here and unsubscribed in OnDestroy or just before
            // it is destroyed below.
            item.RewardTaken += ViewOnRewardTaken;

            return item;
        }

        /// <summary>
        /// Decides what a view shows after its reward is taken, following the design chain. With a
        /// next tier, the view is reused for that tier, unless it is a non-today daily item whose
        /// next tier has no pending reward, in which case it is removed. At the end of a chain,
        /// non-today daily views are removed and the others are marked complete.
        /// </summary>
        private void ViewOnRewardTaken(AchievementView view)
        {
            var container = ReferenceDataScenario.Instance.AchievmentsData.
                FirstOrDefault(data => data.Id == view.Data.DesignId);

            if (container == null)
            {
                Debug.LogErrorFormat("Unable to find a container for achievement with id {0}", view.Data.DesignId);
                return;
            }

            if (container.NextAchievementId > 0)
            {
                var nextTierDesignData = ReferenceDataScenario.Instance.AchievmentsData.
                    FirstOrDefault(d => d.Id == container.NextAchievementId);

                if (nextTierDesignData == null)
                {
                    Debug.LogErrorFormat("Unable to find a container for achievement with id {0}", container.NextAchievementId);
                    return;
                }

                AchievementData newData;

                // A non-today daily item only advances to a next tier that already has a pending
                // reward; that tier is built as finished, with full progress.
                if (view.Data.IsDaily && !view.Data.IsTodayAchievement)
                {
                    var nextTierPlayerRewardData = AchievementsManager.Instance.PlayerAchievementsContainer.PlayerAchievementRewards.
                        FirstOrDefault(d => d.AchievementId == nextTierDesignData.Id);

                    if (nextTierPlayerRewardData == null)
                    {
                        view.RewardTaken -= ViewOnRewardTaken;
                        Destroy(view.gameObject);
                        // Reposition is deferred through GameLogic.EndOfFrame because Destroy
                        // removes the object only after the current update, so repositioning now
                        // would still include it.
                        GameLogic.Instance.EndOfFrame(
                            () =>
                            {
                                _grid.Reposition();
                                _scrollView.ResetPosition();
                            });
                        return;
                    }

                    newData = new AchievementData(nextTierPlayerRewardData.Id,
                                                  nextTierDesignData.Id,
                                                  nextTierDesignData.Order,
                                                  nextTierDesignData.Name,
                                                  nextTierDesignData.Description,
                                                  nextTierDesignData.CrystalsReward,
                                                  nextTierDesignData.Daily,
                                                  !nextTierDesignData.ComingSoon,
                                                  nextTierDesignData.Tier,
                                                  nextTierDesignData.Count,
                                                  false,
                                                  nextTierDesignData.Count,
                                                  TimeSpan.Zero);
                }
                else
                {
                    // Other items take the next tier's player record; if there is none, the view
                    // is left unchanged.
                    var nextTierPlayerData = AchievementsManager.Instance.PlayerAchievementsContainer.
                        PlayerAchievements.FirstOrDefault(d => d.AchievementId == nextTierDesignData.Id);
                    if (nextTierPlayerData == null)
                    {
                        Debug.LogErrorFormat("Unable to find player data for achievement with id {0}", nextTierDesignData.Id);
                        return;
                    }

                    // The eleventh argument is true only when the next tier has no pending reward
                    // and is completed with progress at its Count, e.g. 10 of 10, completed, with
                    // no reward entry.
                    newData = new AchievementData(nextTierPlayerData.Id,
                                                  nextTierDesignData.Id,
                                                  nextTierDesignData.Order,
                                                  nextTierDesignData.Name,
                                                  nextTierDesignData.Description,
                                                  nextTierDesignData.CrystalsReward,
                                                  nextTierDesignData.Daily,
                                                  !nextTierDesignData.ComingSoon,
                                                  nextTierDesignData.Tier,
                                                  nextTierDesignData.Count,
                                                  AchievementsManager.Instance.PlayerAchievementsContainer.
                                                      PlayerAchievementRewards.All(r => r.AchievementId != nextTierDesignData.Id) &&
                                                      nextTierPlayerData.Completed && (nextTierPlayerData.CurrentProgress >= nextTierDesignData.Count),
                                                  nextTierPlayerData.CurrentProgress,
                                                  nextTierPlayerData.RemainTime);
                }

                // The same view object is reused, so its RewardTaken subscription carries over to
                // the next tier.
                view.SetData(newData);
            }
            else
            {
                if (view.Data.IsDaily && !view.Data.IsTodayAchievement)
                {
                    view.RewardTaken -= ViewOnRewardTaken;
                    Destroy(view.gameObject);
                    GameLogic.Instance.EndOfFrame(
                        () =>
                        {
                            _grid.Reposition();
                            _scrollView.ResetPosition();
                        });
                }
                else
                {
                    // The last tier of a normal chain, or of today's daily chain, stays visible
                    // and is marked complete.
                    view.MarkAsComplete();
                }

            }
        }
    }
}
