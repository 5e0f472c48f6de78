/*
 * Fills in and opens an info window for one trap building. It shows the trap's damage and, for
 * some trap kinds, extra stats such as stun time, burn damage, speed or recharge price. The public
 * Show looks up the building's catalog entries, hides every type-specific block, then dispatches
 * on the trap type to a private overload that fills the labels for that container class. In
 * upgrade mode each overload also loads the next level's entry and writes "current + difference";
 * otherwise ShowGeneral appends the castle defence rating in a highlight colour. All state lives
 * in the serialized Controls tree, which each call rewrites.
 */
using Assets.Scripts.Client.Mechanics.DefenceRating;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Info
{
    /// <summary>
    /// Plain class, not a component; it only works on the widgets and labels handed to it through
    /// Controls.
    /// </summary>
    public class TrapInfoWindow : IInfoWindow
    {
        /// <summary>
        /// Must be assigned before Show or Hide runs: the constructor leaves it null, and every
        /// method dereferences it.
        /// </summary>
        public TrapInfoWindowControls Controls;

        public TrapInfoWindow()
        {
        }

        /// <summary>
        /// buildingId picks the trap, and showUpgradeInfo chooses between the current-level view
        /// and the current-versus-next-level view. The window is activated at the end whichever
        /// branch ran.
        /// </summary>
        public void Show(int buildingId, bool showUpgradeInfo)
        {
            // Two lookups by the same id. The general catalog item supplies NextLevelId and
            // RechargePrice, and the traps catalog item supplies the stat container.
            var mapItemReference = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);
            var catalogItemReference = ReferenceDataScenario.Instance.GetTrapsCatalogItem(buildingId);
            var trapContainer = catalogItemReference.TrapContainer;

            // Runs before the switch because each overload re-enables only its own block, so at
            // most the one block that fits this trap is visible.
            InitializeControls();

            // Each case converts with as, and overload resolution picks the private Show by the
            // static type of the cast. If the container's runtime class does not match its
            // TrapType, the cast gives null and that overload returns without touching the labels.
            switch (trapContainer.TrapType)
            {
                case TrapType.Ballista:
                    Show(trapContainer as BallistaTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.BallistaMissle:
                    Show(trapContainer as BallistaMissileContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Coals:
                    Show(trapContainer as CoalsTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Discthrower:
                    Show(trapContainer as DiscthrowerTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.DiscthrowerMissle:
                    Show(trapContainer as DiscthrowerMissileContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Electroshockers:
                    Show(trapContainer as ElectroshockersTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Flametower:
                    Show(trapContainer as FlametowerTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Floormines:
                    // Only the two mine kinds take a recharge price, passed in from the general
                    // catalog item.
                    Show(trapContainer as FloorminesTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId, mapItemReference.RechargePrice);
                    break;
                case TrapType.Hiddenarrows:
                    Show(trapContainer as HiddenarrowsTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Hiddenspikes:
                    Show(trapContainer as HiddenspikesTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Threadmill:
                    Show(trapContainer as ThreadmillTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId);
                    break;
                case TrapType.Wallmines:
                    Show(trapContainer as WallminesTrapContainer, showUpgradeInfo, mapItemReference.NextLevelId, mapItemReference.RechargePrice);
                    break;
                // An unlisted trap type fills nothing, yet the window still opens below with all
                // type-specific blocks hidden.
                default:
                    break;
            }

            // Reached after every case, including ones where the overload returned early, so the
            // window opens with whatever text the labels hold at that point.
            Controls.Window.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the four optional blocks only; Damage and the defence rating block are handled by
        /// ShowGeneral.
        /// </summary>
        private void InitializeControls()
        {
            Controls.ElectroshockersControls.ControlsContainer.gameObject.SetActive(false);
            Controls.FlameThrowerControls.ControlsContainer.gameObject.SetActive(false);
            Controls.ThreadmillControls.ControlsContainer.gameObject.SetActive(false);
            Controls.RechargableTrapsControls.ControlsContainer.gameObject.SetActive(false);
        }

        /// <summary>
        /// Pattern shared by the simple overloads: format the current damage, append the next-level
        /// difference in upgrade mode, then pass the string to ShowGeneral. The ballista reports
        /// LauncherDamage; for example, current 40 and next 55 gives "40 + 15".
        /// </summary>
        private void Show(BallistaTrapContainer ballistaTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (ballistaTrapContainer != null)
            {
                var damageString = ballistaTrapContainer.LauncherDamage.ToUIString();

                if (showUpgardeInfo)
                {
                    // nextLevelId comes from the current level's catalog item. The as cast yields
                    // null when the next level's container is of another class, which the check
                    // below catches.
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as BallistaTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        // Returning here skips ShowGeneral, so Damage and the defence rating block
                        // are not written by this call.
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    // Computed as next minus current, so a next level with lower damage gives a
                    // negative difference.
                    var damageDifference = nextLevelTrapContainer.LauncherDamage - ballistaTrapContainer.LauncherDamage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        /// <summary>
        /// Missile variant reads Damage instead of LauncherDamage; otherwise it follows the
        /// ballista overload.
        /// </summary>
        private void Show(BallistaMissileContainer ballistaMissileContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (ballistaMissileContainer != null)
            {
                var damageString = ballistaMissileContainer.Damage.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as BallistaMissileContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - ballistaMissileContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        private void Show(CoalsTrapContainer coalsTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (coalsTrapContainer != null)
            {
                var damageString = coalsTrapContainer.Damage.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as CoalsTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - coalsTrapContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        /// <summary>
        /// Like the ballista, the disc thrower reports LauncherDamage rather than Damage.
        /// </summary>
        private void Show(DiscthrowerTrapContainer discthrowerTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (discthrowerTrapContainer != null)
            {
                var damageString = discthrowerTrapContainer.LauncherDamage.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as DiscthrowerTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.LauncherDamage - discthrowerTrapContainer.LauncherDamage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        private void Show(DiscthrowerMissileContainer discthrowerMissileContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (discthrowerMissileContainer != null)
            {
                var damageString = discthrowerMissileContainer.Damage.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as DiscthrowerMissileContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - discthrowerMissileContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        /// <summary>
        /// The guard returns on a null cast before anything is written, so the stun block stays
        /// hidden.
        /// </summary>
        private void Show(ElectroshockersTrapContainer electroshockersTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (electroshockersTrapContainer == null) { return; }

            // Written before the upgrade branch so the difference below can be appended to it; for
            // example, "3s" becomes "3s + 1s".
            Controls.ElectroshockersControls.StunDuration.text = electroshockersTrapContainer.ShokingDuration + "s";
            var damageString = electroshockersTrapContainer.Damage.ToUIString();

            if (showUpgardeInfo)
            {
                var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as ElectroshockersTrapContainer;

                if (nextLevelTrapContainer == null)
                {
                    Debug.LogError("Next level trap info not found");
                    return;
                }

                var damageDifference = nextLevelTrapContainer.Damage - electroshockersTrapContainer.Damage;
                damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());

                var stunDurationDifference = nextLevelTrapContainer.ShokingDuration - electroshockersTrapContainer.ShokingDuration;
                Controls.ElectroshockersControls.StunDuration.text += " + " + stunDurationDifference + "s";
            }
            ShowGeneral(damageString, showUpgardeInfo);
            Controls.ElectroshockersControls.ControlsContainer.gameObject.SetActive(true);
        }

        /// <summary>
        /// The burn figures are totals over all influence steps, not per-step values.
        /// </summary>
        private void Show(FlametowerTrapContainer flametowerTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (flametowerTrapContainer == null) { return; }

            // Example: step damage 10 over 5 steps shows 50, and step duration 0.5 over 5 steps
            // shows "2.5s".
            Controls.FlameThrowerControls.BurningEffectDamage.text = (flametowerTrapContainer.InfluenceStepDamage * flametowerTrapContainer.InfluenceStepsTotal).ToUIString();
            Controls.FlameThrowerControls.BurningEffectDuration.text = (flametowerTrapContainer.InfluenceStepDuration * flametowerTrapContainer.InfluenceStepsTotal) + "s";

            var damageString = flametowerTrapContainer.Damage.ToUIString();

            if (showUpgardeInfo)
            {
                var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as FlametowerTrapContainer;

                if (nextLevelTrapContainer == null)
                {
                    Debug.LogError("Next level trap info not found");
                    return;
                }

                var damageDifference = nextLevelTrapContainer.Damage - flametowerTrapContainer.Damage;
                damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());

                // Difference of the two totals; for example, a next level with 12 x 5 = 60 against
                // the current 50 appends " + 10".
                var burningEffectDamageDifference = nextLevelTrapContainer.InfluenceStepDamage * nextLevelTrapContainer.InfluenceStepsTotal - flametowerTrapContainer.InfluenceStepDamage * flametowerTrapContainer.InfluenceStepsTotal;
                Controls.FlameThrowerControls.BurningEffectDamage.text += " + " + burningEffectDamageDifference.ToUIString();
                var burningEffectDurationDifference = nextLevelTrapContainer.InfluenceStepDuration * nextLevelTrapContainer.InfluenceStepsTotal - flametowerTrapContainer.InfluenceStepDuration * flametowerTrapContainer.InfluenceStepsTotal;
                Controls.FlameThrowerControls.BurningEffectDuration.text += string.Format(" + {0}s", burningEffectDurationDifference);
            }
            else
            {
                // In the plain view, the coloured defence rating is appended to the burn damage as
                // well as to Damage in ShowGeneral.
                var highlightColor = Controls.DefenceRatingHighlightColor;
                var coloredDefenceRating = GetHighlightedString((DefenceRatingManager.CastleDerfenceRating).ToUIString(1), highlightColor);
                Controls.FlameThrowerControls.BurningEffectDamage.text += string.Format(" + {0}", coloredDefenceRating);
            }
            ShowGeneral(damageString, showUpgardeInfo);
            Controls.FlameThrowerControls.ControlsContainer.gameObject.SetActive(true);
        }

        /// <summary>
        /// Mines also show a recharge price; rechargePrice is the current level's value passed from
        /// the public Show.
        /// </summary>
        private void Show(FloorminesTrapContainer floorminesTrapContainer, bool showUpgardeInfo, int nextLevelId, int rechargePrice)
        {
            if (floorminesTrapContainer != null)
            {
                var damageString = floorminesTrapContainer.Damage.ToUIString();
                // Set before the upgrade branch so the difference below extends this text.
                Controls.RechargableTrapsControls.RechargePrice.text = rechargePrice.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as FloorminesTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - floorminesTrapContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());

                    // The next level's price comes from the general catalog, not the traps
                    // catalog; for example, 100 now and 150 next shows "100 + 50".
                    var rechargePriceDifference = ReferenceDataScenario.Instance.GetCatalogItem(nextLevelId).RechargePrice - rechargePrice;
                    Controls.RechargableTrapsControls.RechargePrice.text += string.Format(" + {0}", rechargePriceDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
                // Enabled only after a full fill, so an early return above leaves this block
                // hidden.
                Controls.RechargableTrapsControls.ControlsContainer.gameObject.SetActive(true);
            }
        }

        private void Show(HiddenarrowsTrapContainer hiddenarrowsTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (hiddenarrowsTrapContainer != null)
            {
                var damageString = hiddenarrowsTrapContainer.Damage.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as HiddenarrowsTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - hiddenarrowsTrapContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        private void Show(HiddenspikesTrapContainer hiddenspikesTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (hiddenspikesTrapContainer != null)
            {
                var damageString = hiddenspikesTrapContainer.Damage.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as HiddenspikesTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - hiddenspikesTrapContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
            }
        }

        /// <summary>
        /// The treadmill uses its per-step damage (InfluenceStepDamage) as the damage figure.
        /// </summary>
        private void Show(ThreadmillTrapContainer treadmillTrapContainer, bool showUpgardeInfo, int nextLevelId)
        {
            if (treadmillTrapContainer != null)
            {
                var damageString = treadmillTrapContainer.InfluenceStepDamage.ToUIString();
                // Speed is printed with plain ToString, while the other figures go through
                // ToUIString.
                Controls.ThreadmillControls.Speed.text = treadmillTrapContainer.Speed.ToString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as ThreadmillTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.InfluenceStepDamage - treadmillTrapContainer.InfluenceStepDamage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());

                    var speedDifference = nextLevelTrapContainer.Speed - treadmillTrapContainer.Speed;
                    // Rebuilt from the label's current text; for example, speed 2 with next level
                    // 3 gives "2 + 1".
                    Controls.ThreadmillControls.Speed.text = string.Format("{0} + {1}", Controls.ThreadmillControls.Speed.text, speedDifference);
                }
                ShowGeneral(damageString, showUpgardeInfo);
                Controls.ThreadmillControls.ControlsContainer.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Same flow as the floor mines overload, using the wall-mine container.
        /// </summary>
        private void Show(WallminesTrapContainer wallminesTrapContainer, bool showUpgardeInfo, int nextLevelId, int rechargePrice)
        {
            if (wallminesTrapContainer != null)
            {
                var damageString = wallminesTrapContainer.Damage.ToUIString();
                Controls.RechargableTrapsControls.RechargePrice.text = rechargePrice.ToUIString();

                if (showUpgardeInfo)
                {
                    var nextLevelTrapContainer = ReferenceDataScenario.Instance.GetTrapsCatalogItem(nextLevelId).TrapContainer as WallminesTrapContainer;

                    if (nextLevelTrapContainer == null)
                    {
                        Debug.LogError("Next level trap info not found");
                        return;
                    }

                    var damageDifference = nextLevelTrapContainer.Damage - wallminesTrapContainer.Damage;
                    damageString = string.Format("{0} + {1}", damageString, damageDifference.ToUIString());

                    var rechargePriceDifference = ReferenceDataScenario.Instance.GetCatalogItem(nextLevelId).RechargePrice - rechargePrice;
                    Controls.RechargableTrapsControls.RechargePrice.text += string.Format(" + {0}", rechargePriceDifference.ToUIString());
                }
                ShowGeneral(damageString, showUpgardeInfo);
                Controls.RechargableTrapsControls.ControlsContainer.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Last step for each overload that passes its checks. The upgrade view shows only the
        /// damage string; the plain view unhides the rating block and appends the rating to Damage.
        /// </summary>
        private void ShowGeneral(string damageString, bool showUpgradeInfo)
        {
            Controls.Damage.text = damageString;

            if (showUpgradeInfo)
            {
                // An upgrade view hides this block; a later plain view switches it back on.
                Controls.DefenceRatingContainer.gameObject.SetActive(false);
            }
            else
            {
                Controls.DefenceRatingContainer.gameObject.SetActive(true);
                // The rating comes from the static DefenceRatingManager, so it is the castle-wide
                // figure rather than one tied to this trap.
                Controls.DefenceRating.text = (DefenceRatingManager.CastleDerfenceRating).ToUIString(1);

                // Enables markup parsing on the label so the colour tag appended below renders as
                // colour instead of literal brackets.
                Controls.Damage.supportEncoding = true;
                var highlightColor = Controls.DefenceRatingHighlightColor;
                var coloredDefenceRating = GetHighlightedString((DefenceRatingManager.CastleDerfenceRating).ToUIString(1), highlightColor);
                // Damage then reads "<damage> + [RRGGBB]<rating>[-]".
                Controls.Damage.text += string.Format(" + {0}", coloredDefenceRating);
            }
        }

        /// <summary>
        /// Wraps text in a [RRGGBB]...[-] colour tag; the alpha channel is not used.
        /// </summary>
        private string GetHighlightedString(string stringToHighlight, Color highlightColor)
        {
            // Each channel in 0..1 is scaled to 0..255, truncated, and printed as uppercase hex.
            // For example, r=1, g=0.5, b=0 gives FF, 7F and 00.
            var redHexString = string.Format("{0:X2}", (int)(255 * highlightColor.r));
            var greenHexString = string.Format("{0:X2}", (int)(255 * highlightColor.g));
            var blueHexString = string.Format("{0:X2}", (int)(255 * highlightColor.b));
            // Placeholder {1} is the hex colour and {0} the text, so the example colour yields
            // "[FF7F00]text[-]".
            var highlightedString = string.Format("[{1}]{0}[-]", stringToHighlight, redHexString + greenHexString + blueHexString);

            return highlightedString;
        }

        /// <summary>
        /// Only deactivates the root widget; label texts and block states stay as they are until
        /// the next Show.
        /// </summary>
        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Serializable so Unity can store and edit this group in the inspector as part of the field
    /// holding it.
    /// </summary>
    [System.Serializable]
    public sealed class TrapInfoWindowControls
    {
        /// <summary>
        /// Root widget switched on by Show and off by Hide.
        /// </summary>
        public UIWidget Window;

        public UILabel Damage;
        public UIWidget DefenceRatingContainer;
        public UILabel DefenceRating;
        /// <summary>
        /// Passed to GetHighlightedString to colour the defence rating in the plain view.
        /// </summary>
        public Color DefenceRatingHighlightColor;

        /// <summary>
        /// Optional blocks hidden by InitializeControls and re-enabled by the matching overload;
        /// RechargableTrapsControls serves both mine overloads.
        /// </summary>
        public TrapFlameThrowerControls FlameThrowerControls;
        public TrapElectroshockersControls ElectroshockersControls;
        public TrapThreadmillControls ThreadmillControls;
        public RechargableTrapsControls RechargableTrapsControls;
    }

    /// <summary>
    /// Burn totals block, filled only for the flame tower.
    /// </summary>
    [System.Serializable]
    public sealed class TrapFlameThrowerControls
    {
        public UIWidget ControlsContainer;

        public UILabel BurningEffectDamage;
        public UILabel BurningEffectDuration;
    }

    /// <summary>
    /// Stun duration block, filled only for electroshockers.
    /// </summary>
    [System.Serializable]
    public sealed class TrapElectroshockersControls
    {
        public UIWidget ControlsContainer;

        public UILabel StunDuration;
    }

    /// <summary>
    /// Speed block, filled only for the treadmill.
    /// </summary>
    [System.Serializable]
    public sealed class TrapThreadmillControls
    {
        public UIWidget ControlsContainer;

        public UILabel Speed;
    }

    /// <summary>
    /// Recharge price block, shared by floor mines and wall mines.
    /// </summary>
    [System.Serializable]
    public sealed class RechargableTrapsControls
    {
        public UIWidget ControlsContainer;

        public UILabel RechargePrice;
    }
}
