/*
 * Shows the raid result panel. RaidComplete picks the victory or defeat title and music from the
 * star count, checks that many star toggles, and shows the icons of the champions that count for
 * the result. It then fills the resource and rating labels and hooks the return button, while a
 * coroutine plays one sound per star. Clicking return hides this object and raises ReturnClicked.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Assets.Scripts.UIScreens;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Enums;
using UnityEngine;

public class VictoryDefeatPanelController : MonoBehaviour {
	[Serializable]
	public sealed class VictoryDefeatPanelControls {
		public UIWidget Panel;
		public UILabel VictoryLabel;
		public UILabel DefeatLabel;
		public UIGrid Grid;
		public ToggleControl[] Stars;
		/// <summary>
		/// Icons are matched to champions by GameObject name; a null or empty champion type matches
		/// an icon named Empty.
		/// </summary>
		public UIWidget[] ChampionIcons;
		public UIWidget NoneChampionsExpanded;

		public UILabel GoldLabel;
		public UILabel ManaLabel;
		public UILabel RatingLabel;
		public GameObject DetailedStatsPanel;

		public UIButtonController ReturnButton;
	}

	public VictoryDefeatPanelControls Controls;

	public event Action ReturnClicked;

	public void RaidComplete(TotalRaidContainer totalRaidContainer, bool displayResources = true, bool displayRating = true) {
		Controls.Panel.gameObject.SetActive(true);

		// All icons start hidden, so ShowChampionIcon can treat any inactive icon as free.
		foreach (var icon in Controls.ChampionIcons) {
			icon.gameObject.SetActive(false);
		}

		if (totalRaidContainer.StarsAmount <= 0) {
			Controls.VictoryLabel.gameObject.SetActive(false);
			Controls.DefeatLabel.gameObject.SetActive(true);

			MusicManager.PlayDefeatMusic();
		} else {
			Controls.VictoryLabel.gameObject.SetActive(true);
			Controls.DefeatLabel.gameObject.SetActive(false);

			MusicManager.PlayVictoryMusic();
		}

		// The coroutine plays one sound every 0.2 seconds: 3 stars give sounds at 0, 0.2 and 0.4
		// seconds.
		StartCoroutine(PlayMusicForStars(totalRaidContainer.StarsAmount));

		// The first StarsAmount toggles are checked and the rest cleared, so StarsAmount must lie
		// between 0 and Stars.Length. With 2 of 3 stars, toggles 0 and 1 are checked and toggle 2
		// is cleared.
		for (int i = 0, count = totalRaidContainer.StarsAmount; i < count; i++) {
			Controls.Stars[i].Checked = true;
		}

		for (int i = totalRaidContainer.StarsAmount, count = Controls.Stars.Length; i < count; i++) {
			Controls.Stars[i].Checked = false;
		}

		RaidChampionsCollection champions = RaidController.Instance.Champions;

		int cnt = 0;

		if (champions != null) {
			Func<RaidChampionDescription, bool> condition;

			// В зависимости от количества звезд получаем иконки чемпионов
			if (totalRaidContainer.StarsAmount == 3)
				condition = c => c.CurrentChampionHealth <= 0;
			else // В противном случае - выясняем, кого использовали
				condition = c => c.Used;

			// cnt counts matching champions even when no free icon with their name is left.
			foreach (var c in champions.Where(condition)) {
				ShowChampionIcon(c.Type);
				cnt++;
			}
		}

		if (Controls.NoneChampionsExpanded != null) {
			Controls.NoneChampionsExpanded.gameObject.SetActive(cnt <= 0);
		}

		// Repositioning after the icons are toggled lays the grid out for the icons now active.
		Controls.Grid.Reposition();

		if (Controls.DetailedStatsPanel != null) {
			Controls.DetailedStatsPanel.SetActive(displayResources);
		} else {
			Debug.LogError("DetailedStatsPanel reference missing!", this);
		}

		if (Controls.RatingLabel != null) {
			// displayRating toggles the label's parent, so the whole rating group shows or hides.
			Controls.RatingLabel.transform.parent.gameObject.SetActive(displayRating);
			Controls.RatingLabel.text = totalRaidContainer.ObtainedRating.ToString();
		} else {
			Debug.LogError("RatingLabel reference missing!", this);
		}

		// Задаем размер полученных ресурсов
		if (Controls.GoldLabel != null) {
			// Invariant culture keeps the digit formatting independent of the device locale.
			Controls.GoldLabel.text = RaidController.Instance.GetResourceCollected(ResourceTypes.Gold).ToString(CultureInfo.InvariantCulture);
		} else {
			Debug.LogError("GoldLabel reference missing!", this);
		}

		if (Controls.ManaLabel != null) {
			Controls.ManaLabel.text = RaidController.Instance.GetResourceCollected(ResourceTypes.Mana).ToString(CultureInfo.InvariantCulture);
		} else {
			Debug.LogError("ManaLabel reference missing!", this);
		}

		// Рейтинг
		if (Controls.RatingLabel != null) {
			Controls.RatingLabel.text = totalRaidContainer.ObtainedRating.ToUIString();
		}

		if (Controls.ReturnButton != null) {
			// The handler is removed before it is added, so a repeated RaidComplete keeps a single
			// subscription and one click invokes it once.
			Controls.ReturnButton.Click -= OnReturnClick;
			Controls.ReturnButton.Click += OnReturnClick;
		}
	}

	private IEnumerator PlayMusicForStars(int amount) {
		while (amount > 0) {
			MusicManager.PlayRaidResultsIconAppearSound();

			amount--;

			yield return new WaitForSeconds(0.2f);
		}
	}

	private void OnReturnClick(UIButtonController uiButtonController) {
		gameObject.SetActive(false);
		this.ReturnClicked.SafeInvoke();
	}

	private void ShowChampionIcon(string championType) {
		if (string.IsNullOrEmpty(championType)) {
			championType = "Empty";
		}

		foreach (var icon in Controls.ChampionIcons) {
			// Takes the first still-hidden icon with the matching name, so two champions of one
			// type need two icons with that name; if none is free, nothing is shown.
			if (icon != null && !icon.gameObject.activeSelf && icon.name == championType) {
				icon.gameObject.SetActive(true);
				break;
			}
		}
	}
}
