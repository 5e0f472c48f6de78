/*
 * Backs one champion button in the raid palette and serves as the context its state objects act
 * through. Init builds the five states and enters the normal one; from then on the palette's calls
 * and Unity's per-frame Update are forwarded to the current state, which answers by toggling the
 * ult frame, dead icon, click collider and clock fill here or by switching state. Before Init
 * every forwarded call is ignored because no state is set. The last ultimate end time and cooldown
 * are kept here so the blocked and cooling states can share them.
 */
using SollaRix.Client.Character;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using UnityEngine;

namespace SollaRix.Client.UIScreens.Raid
{
	public sealed class ChampionsPalleteItemController : MonoBehaviour, IChamButtonContext
	{
		public string Champion;

		[SerializeField]
		private UIWidget UsedWidget;

		[SerializeField]
		private UISprite ChampionIcon;

		[SerializeField]
		private UISprite Foreground;

		[SerializeField]
		private UISlider HealthBarSlider;

		[SerializeField]
		private UISprite Frame;

		[SerializeField]
		private ChampionsPalleteController Palette;

		[SerializeField]
		private UIWidget ultWidget;

		private float _lastUltUsedTime;

		private float _lastUltiCooldown;

		private IChamButtonState _currentState;

		private IChamButtonState _deadState;

		private IChamButtonState _normalState;

		private IChamButtonState _coolingState;

		private IChamButtonState _blockedState;

		private IChamButtonState _ultimatingState;

        private Collider _collider;

		/// <summary>
		/// Entering a state runs its Apply, so each state sets every widget it cares about; a null
		/// state is logged and the current one kept.
		/// </summary>
		void IChamButtonContext.SetState(IChamButtonState s)
		{
            if(s == null)
		    {
                Debug.Log("ppc error");
		        return;
		    }

			_currentState = s;
			_currentState.Apply();
		}

		IChamButtonState IChamButtonContext.GetDeadState()
		{
			return _deadState;
		}

		IChamButtonState IChamButtonContext.GetCoolingState()
		{
			return _coolingState;
		}

		IChamButtonState IChamButtonContext.GetBlockedState()
		{
			return _blockedState;
		}

		IChamButtonState IChamButtonContext.GetNormalState()
		{
			return _normalState;
		}

		IChamButtonState IChamButtonContext.GetUltimatingState()
		{
			return _ultimatingState;
		}

		void IChamButtonContext.SetDeadIconEnabled(bool toTrue)
		{
            UsedWidget.gameObject.SetActive(toTrue);
		}

		void IChamButtonContext.SetUltimateEndOccur(float sec)
		{
			// Stores the current level time, the clock that cooldown math compares against.
			_lastUltUsedTime = Time.timeSinceLevelLoad;
		}

		void IChamButtonContext.SetClockFadeParam(float normalizedFadeValue)
		{
			// Fill 0 hides the clock overlay and 1 covers the button fully.
			Foreground.fillAmount = normalizedFadeValue;
		}

		float IChamButtonContext.GetLastUltimateEndedTime()
		{
		    return _lastUltUsedTime;
		}

		float IChamButtonContext.GetLastUltCooldown()
		{
			return _lastUltiCooldown;
		}

		void IChamButtonContext.SetUltimateCooldown(float sec)
		{
		    _lastUltiCooldown = sec;
		}

		void IChamButtonContext.SetClickColliderEnabled(bool toTrue)
		{
			Collider.enabled = toTrue;
		}

		string IChamButtonContext.GetChampionClassName()
		{
			return Champion;
		}

		void IChamButtonContext.SetultFrameActive(bool toTrue)
		{
		    ultWidget.gameObject.SetActive(toTrue);
		}

		private Collider Collider
		{
			get
			{
				// Looked up on first use and cached.
				return _collider ?? (_collider = GetComponent<Collider>());
			}
		}


		public void SetHealthNormalizedValue(float val)
		{
			HealthBarSlider.value = val;
		}

		public void SetToggleEnabled(bool toTrue)
		{
			if (Frame == null)
			{
				Debug.LogError("Toggle reference missing", this);
				return;
			}
			Frame.gameObject.SetActive(toTrue);
		}

		public void SetChampionIcon(int championId)
		{
            ChampionsCatalogEntryContainer champClass = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championId);

	        if (champClass == null)
	        {
				Debug.LogError("Error, Type is null");
                return;
	        }

            AtlasHolder.ShowIcon(ChampionIcon, champClass.Icon, false);
		}

		public void UltStarted()
		{
		    if (_currentState != null) _currentState.UltimateStarted();
		}

		public void UltEnded()
		{
            if (_currentState != null) _currentState.ChampionStartedCooling();
		}

		public void Dead()
		{
            if (_currentState != null) _currentState.ChampionDead();
		}

		public void BlockButton(bool toTrue)
		{
		    if (_currentState != null) _currentState.SetButtonBlocked(toTrue);
		}

		private void Update()
		{
            if (_currentState != null) _currentState.Update();
		}

		/// <summary>
		/// The states enable the click collider only in the normal state; the palette decides
		/// whether this click selects or presses.
		/// </summary>
		private void OnClick()
		{
			Palette.OnItemClicked(this);
		}

		/// <summary>
		/// Called by the palette on every initialization, so it replaces all states and returns the
		/// button to normal, dropping any dead or blocked look; stored ultimate timings are left as
		/// they were.
		/// </summary>
		public void Init()
		{
            _deadState = new DeadChamState(this);
			_normalState = new NormalChamState(this);
			_coolingState = new CooldownChamState(this);
			_blockedState = new global::Assets.Scripts.UIScreens.Raid.ItemStates.BlockedChamState(this);
			_ultimatingState = new global::Assets.Scripts.UIScreens.Raid.ItemStates.UltimatingChamState(this);
			_currentState = _normalState;
			IChamButtonContext context = this;
			context.SetState(context.GetNormalState());
		}
	}
}
