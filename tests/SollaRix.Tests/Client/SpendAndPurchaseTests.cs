/*
 * Drives UISpendResourceScenario and IAPManager against a fixed world that the constructor loads:
 * one gold storage of capacity 1000 holding 300 gold, a player with 50 crystals, and two crystal
 * price levels for resources. BuildSpendScenario builds the two scenes whose message boxes the
 * spend scenario uses, and it records the scenario's Succeed and Failed events in the log. Each
 * test compares that log with an expected sequence and then reads the gold and crystals held. The
 * player's answers are played by calling OnClick on the boxes' buttons. The purchase test makes
 * the store answer unpaid and checks that nothing is credited.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using OnePF;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Purchases;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.References.CommonProperties;
using SollaRix.Services.Containers.References.Gems;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Damage;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;
using Xunit;

namespace SollaRix.Tests.Client
{
	/// <summary>
	/// Jobs J7 and J22: paying a price in gold (the shortfall bought with crystals) through
	/// UISpendResourceScenario and its message boxes, and a crystal pack bought through IAPManager
	/// with the billing stand-in answering unpaid or the server not confirming.
	/// </summary>
	public class SpendAndPurchaseTests
	{
		/// <summary>
		/// The product id that the purchase test passes to IAPManager.Purchase.
		/// </summary>
		private const string Pack = "com.garrolia.traps.crystals100";

		/// <summary>
		/// Taken from the player model singleton; AssertHeld reads the gold and gem totals through
		/// it.
		/// </summary>
		private readonly IPlayerResources resources = PlayerModel.Instance.Resources;
		/// <summary>
		/// Holds the event entries in the order they were raised; tests compare the whole list, so
		/// an extra or a missing event fails them.
		/// </summary>
		private readonly List<string> log = new List<string>();

		public SpendAndPurchaseTests()
		{
			EngineHost.Reset();
			// Purchases made through the store in this class come back unpaid.
			OpenIAB.SetPaidForTests(false);
			// A capacity of 1000 is what a gold price is checked against, so 1500 is refused
			// outright. The two levels price 100 resources at 10 crystals and 1000 at 100, so a
			// 200 gold shortfall costs 20.
			ReferenceDataScenario.Instance.ReadDesign(new DesignDataRepositoryContainer
			{
				Buildings = new[] { new TbCatalogItemContainer { TowerBuildingId = 1, TowerBuildingType = TbTypes.GoldStorage, ResourceType = ResourceTypes.Gold, ResourceCapacity = 1000 } },
				TrapsData = new TrapsDataCatalogEntryContainer[0],
				TilesSequenceItems = new SequenceItemContainer[0],
				GemsToTimePriceLevels = new GemTimeSigmentItemContainer[0],
				GemsResourcesPriceLevels = new[] { new GemResSigmentItemContainer { Resourses = 1000, Gems = 100 }, new GemResSigmentItemContainer { Resourses = 100, Gems = 10 } },
				CommonProperties = new CommonPropertyListContainer { CommonPropertEntryContainersList = new List<CommonPropertEntryContainer>() }
			});
			// The player and the buildings as the repositories' load leaves them: gold only in one storage.
			typeof(PlayerIdentityScenario).GetProperty("Player").SetValue(PlayerIdentityScenario.Instance, new PlayerContainer { Crystals = 50 });
			// The finished building's server id matches the catalog entry's id 1, and its 300 gold
			// is what every test starts with.
			BuildingProcessScenario.Instance.ReadInstance(new InstanceDataRepositoryContainer
			{
				FinishedBuildings = new[] { new TbBuiltContainer { TowerBuildingServerId = 1, TowerBuildingClientId = 7, Amount = 300 } },
				DamagedStructuresListContainer = new StructuresDamageListContainer()
			});
			// ContextManager is a singleton that outlives a test, so it is created only when no
			// earlier test made one.
			if (ContextManager.Instance == null)
			{
				ContextManager.CreateContextManagerInstance();
			}
			ContextManager.Instance.ChangeContextTo(new LoadingScreen());
		}

		/// <summary>
		/// Stands for the context the game is in, one outside the city so no city view is refreshed.
		/// </summary>
		private sealed class LoadingScreen : ILocalContext
		{
			public LocalContextType LocalContextType { get { return LocalContextType.LoadingContext; } }

			public void Activate()
			{
			}

			public void Dispose()
			{
			}
		}

		/// <summary>
		/// Two scene parts, so each scenario's box field is filled with the one box of its type the
		/// scene holds when it is built.
		/// </summary>
		private UISpendResourceScenario BuildSpendScenario()
		{
			UISpendResourceScenario scenario = null;
			EngineHost.BuildScene(() =>
			{
				// The plain box goes into the crystals scene and the masked one into the resource
				// scene; LackBox and PayBox tell them apart by that type difference.
				Box<UIMessageBoxController>("CrystalsLack");
				new GameObject("SpendCrystals").AddComponent<UISpendCrystalsScenario>();
			});
			EngineHost.BuildScene(() =>
			{
				Box<UIMaskedMessageBoxController>("PayWithCrystals");
				var go = new GameObject("SpendResource");
				scenario = go.AddComponent<UISpendResourceScenario>();
				go.AddComponent<UIPurchaceResourceAmountForCrystalsScenario>();
			});
			EngineHost.RunFrame(0.02f);
			// The entries carry the event arguments: Succeed True when the shortfall was bought
			// with crystals, Failed False True when the pay box was discarded, Failed True False
			// when crystals were too few.
			scenario.Succeed += (s, converted) => log.Add("Succeed " + converted);
			scenario.Failed += (s, tried, intended) => log.Add("Failed " + tried + " " + intended);
			return scenario;
		}

		/// <summary>
		/// Builds a box with a panel and three buttons. The panel starts inactive, so its
		/// activeSelf tells the tests whether the box was opened.
		/// </summary>
		private static void Box<T>(string name) where T : UIMessageBoxController
		{
			var box = new GameObject(name).AddComponent<T>();
			box.Panel = new GameObject("Panel").AddComponent<UIPanel>();
			box.Panel.gameObject.SetActive(false);
			box.AcceptButtonController = new GameObject("Accept").AddComponent<UIButtonController>();
			box.DiscardButtonController = new GameObject("Discard").AddComponent<UIButtonController>();
			box.CloseButtonController = new GameObject("Close").AddComponent<UIButtonController>();
		}

		private static UIMessageBoxController PayBox
		{
			// Single fails the test if the scenes hold no masked box or more than one.
			get { return EngineHost.FindAll<UIMaskedMessageBoxController>().Single(); }
		}

		private static UIMessageBoxController LackBox
		{
			// A masked box is also a UIMessageBoxController, so it is filtered out, which leaves
			// the crystals-lack box.
			get { return EngineHost.FindAll<UIMessageBoxController>().Single(b => !(b is UIMaskedMessageBoxController)); }
		}

		private void AssertHeld(int gold, int crystals)
		{
			Assert.Equal(gold, resources.Get(ResourceTypes.Gold));
			Assert.Equal(crystals, resources.Get(ResourceTypes.Gems));
		}

		[Fact]
		public void PriceHeldIsTakenAndAPriceAboveTheStoragesIsRefused()
		{
			var scenario = BuildSpendScenario();

			// 1500 is above the capacity of 1000, so it fails with both flags false and no box.
			// The 200 that follows is paid from the 300 held, which leaves 100.
			scenario.StartScenario(ResourceTypes.Gold, 1500);
			scenario.StartScenario(ResourceTypes.Gold, 200);

			Assert.Equal(new[] { "Failed False False", "Succeed False" }, log);
			AssertHeld(100, 50);
			Assert.False(PayBox.Panel.gameObject.activeSelf);
		}

		[Fact]
		public void ShortfallIsBoughtWithCrystalsOnlyWhenAccepted()
		{
			var scenario = BuildSpendScenario();

			// 500 against 300 held leaves a 200 shortfall, so the pay box opens before anything is
			// taken. Discarding it raises Failed and leaves gold and crystals untouched.
			scenario.StartScenario(ResourceTypes.Gold, 500);
			Assert.True(PayBox.Panel.gameObject.activeSelf);
			PayBox.DiscardButtonController.OnClick();
			AssertHeld(300, 50);

			scenario.StartScenario(ResourceTypes.Gold, 500);
			// Accepting buys the 200 shortfall for 20 crystals, interpolated between 100 for 10
			// and 1000 for 100, and takes all 300 gold, so 0 gold and 30 crystals remain.
			PayBox.AcceptButtonController.OnClick();

			Assert.Equal(new[] { "Failed False True", "Succeed True" }, log);
			AssertHeld(0, 30);
		}

		[Fact]
		public void ShortfallAcceptedWithoutEnoughCrystalsTakesNothing()
		{
			// Set before the scenario is built, so the 20 crystals the shortfall costs are more
			// than the 5 held.
			PlayerIdentityScenario.Instance.Player.Crystals = 5;
			var scenario = BuildSpendScenario();

			scenario.StartScenario(ResourceTypes.Gold, 500);
			PayBox.AcceptButtonController.OnClick();
			Assert.True(LackBox.Panel.gameObject.activeSelf);
			// Discarding the lack box ends the attempt with a single Failed, and nothing is taken.
			LackBox.DiscardButtonController.OnClick();

			Assert.Equal(new[] { "Failed True False" }, log);
			AssertHeld(300, 5);
		}

		[Fact]
		public void PackIsNotCreditedWhenTheStoreAnswersUnpaid()
		{
			var iap = IAPManager.Instance;
			iap.PurchaseStarted += () => log.Add("Started");
			iap.PurchaseFinished += success => log.Add("Finished " + success);

			// The store answers unpaid, so PurchaseFinished reports false and the 50 crystals stay
			// as they were.
			iap.Purchase(Pack);
			Assert.Equal(new[] { "Started", "Finished False" }, log);
			AssertHeld(300, 50);
		}
	}
}
