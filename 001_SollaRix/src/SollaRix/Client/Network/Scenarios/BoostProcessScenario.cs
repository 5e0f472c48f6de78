/*
 * Keeps a client-side list of boost entries for clients, held by a singleton that listens for
 * repository loading and for network boost responses between Start and Stop. The list is seeded
 * from loaded instance data and replaced wholesale on a boost-info response. StartBoost patches it
 * locally before sending the request, and the start response patches it again. Finish responses
 * and BoostElapsed remove an entry. BoostDataReceived fires after changes, but ResetBoost never
 * raises it and StartBoost raises it only while the city builder player map context is active; a
 * server error restarts player identity and leaves the list untouched.
 */
using System;
using Assets.Scripts.Contexts;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Containers.Startup;
using System.Collections.Generic;
using SollaRix.Services;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Client.Network.Scenarios
{
	public sealed class BoostProcessScenario: INetworkScenario
	{
		#region Singleton

		private BoostProcessScenario() { }

		public static readonly BoostProcessScenario Instance = new BoostProcessScenario();

		#endregion

		#region Events

		public event Action BoostDataReceived;
		
		#endregion

		#region Properties
		
		public readonly List<TbBoostInfoItemContainer> BoostInfoItems = new List<TbBoostInfoItemContainer>();
		
		#endregion
		
		#region Public Methods
		
		void INetworkScenario.Start()
		{
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;

			NetworkLogic.Instance.BoostProcess.BoostStartResponse += OnBoostStartResponse;
			NetworkLogic.Instance.BoostProcess.BoostFinishedResponse += OnBoostFinishedResponse;
			NetworkLogic.Instance.BoostProcess.GetBoostInfoResponse += OnGetBoostInfoResponse;

			// Handlers added before Start are dropped here, so views must subscribe to
			// BoostDataReceived after Start runs.
			BoostDataReceived = null;
		}

		void INetworkScenario.Stop()
		{
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;

			NetworkLogic.Instance.BoostProcess.BoostStartResponse -= OnBoostStartResponse;
			NetworkLogic.Instance.BoostProcess.BoostFinishedResponse -= OnBoostFinishedResponse;
			NetworkLogic.Instance.BoostProcess.GetBoostInfoResponse -= OnGetBoostInfoResponse;

			BoostDataReceived = null;
		}

		public TbBoostInfoItemContainer GetBoostInfo(int clientId)
		{
			// Matches on client id alone and returns the first hit, or null when none matches.
			for (int i = 0, count = BoostInfoItems.Count; i < count; i++)
			{
				var boostInfoItem = BoostInfoItems[i]; 
				if (boostInfoItem.TbClientId == clientId)
				{
					return boostInfoItem;
				}
			}

			return null;
		}

		public bool IsBoosted(int clientId)
		{
			var boostInfoItem = GetBoostInfo(clientId);
			
			// An entry whose remaining time is zero or negative counts as not boosted.
			return boostInfoItem != null && boostInfoItem.RamainsTime > TimeSpan.Zero; 
		}
		
		public void StartBoost(int catalogId, int clientId)
		{
			var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);

			TbBoostInfoItemContainer boostInfoContainer = null;

			// This lookup matches both client and catalog id, unlike the other lookups. A client
			// can therefore hold several entries, and GetBoostInfo returns whichever comes first.
			foreach (var boostInfoItem in BoostInfoItems)
			{
				if (boostInfoItem.TbClientId == clientId && boostInfoItem.TbCatalogId == catalogId)
				{
					boostInfoContainer = boostInfoItem;
					break;
				}
			}

			if (boostInfoContainer == null)
			{
				boostInfoContainer = new TbBoostInfoItemContainer();
				BoostInfoItems.Add(boostInfoContainer);
			}

			boostInfoContainer.TbClientId = clientId;
			boostInfoContainer.TbCatalogId = catalogId;
			// The timer starts at the catalog's full boost duration before the server replies, so
			// the UI can show it at once.
			boostInfoContainer.RamainsTime = catalogItem.BoostTime;
			boostInfoContainer.ElpasedTime = TimeSpan.Zero;

			// The request goes out only after the local entry is updated.
			NetworkLogic.Instance.BoostProcess.StartBoost(catalogId, clientId);

			if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
			{
				BoostDataReceived.SafeInvoke();
			}
		}

		public void ResetBoost(int clientId)
		{
			for (int i = 0, count = BoostInfoItems.Count; i < count; i++)
			{
				var boostInfoItem = BoostInfoItems[i];
				if (boostInfoItem.TbClientId == clientId)
				{
					// Only the first entry for this client is removed. Returning at once avoids
					// reading past the cached count after the removal.
					BoostInfoItems.RemoveAt(i);
					return;
				}
			}
		}

		public void BoostElapsed(int clientId)
		{
			for (int i = 0, count = BoostInfoItems.Count; i < count; i++)
			{
				var boostInfoItem = BoostInfoItems[i];
				if (boostInfoItem != null && boostInfoItem.TbClientId == clientId)
				{
					BoostInfoItems.RemoveAt(i);
					break;
				}
			}

			// Raised even when no entry matched.
			BoostDataReceived.SafeInvoke();
		}

		#endregion

		#region Private Methods
		
		private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer design, InstanceDataRepositoryContainer instance)
		{
			var boostInfoItems = new List<TbBoostInfoItemContainer>();
			if (instance.BuildingBoosts != null && instance.BuildingBoosts.Length > 0)
			{
				boostInfoItems.AddRange(instance.BuildingBoosts);
			}

			// The loaded boosts are wrapped in a container so seeding takes the same
			// replace-and-notify path as a server response.
			OnGetBoostInfoResponse(new TbBoostInfoContainer() { TbBoostInfoItems = boostInfoItems });
		}

		private void OnGetBoostInfoResponse(TbBoostInfoContainer container)
		{
			if (container.OpResult == OperationResult.Error)
			{
				PlayerIdentityScenario.Instance.Restart();
				return;
			}

			// The list is replaced wholesale. A response with null items leaves it empty.
			BoostInfoItems.Clear();
			if (container.TbBoostInfoItems != null)
			{
				BoostInfoItems.AddRange(container.TbBoostInfoItems);
			}

			BoostDataReceived.SafeInvoke();
		}

		private void OnBoostStartResponse(TbBoostChangeContainer container)
		{
			if (container.OpResult == OperationResult.Error)
			{
				PlayerIdentityScenario.Instance.Restart();
				return;
			}

			TbBoostInfoItemContainer boostInfoContainer = null;

			// Matches on client id only. An entry StartBoost made earlier is reused, and its
			// catalog id wins over the one in the response.
			for (int i = 0, count = BoostInfoItems.Count; i < count; i++)
			{
				var boostInfoItem = BoostInfoItems[i]; 
				if (boostInfoItem.TbClientId == container.TbClientId)
				{
					boostInfoContainer = boostInfoItem;
					break;
				}
			}

			if (boostInfoContainer == null)
			{
				// A start response for a client with no local entry adds a new one built from the
				// response's ids.
				boostInfoContainer = new TbBoostInfoItemContainer
				{
					TbClientId = container.TbClientId,
					TbCatalogId = container.TbCatalogId,
				};

				BoostInfoItems.Add(boostInfoContainer);
			}

			var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(boostInfoContainer.TbCatalogId);
			// When the catalog item is missing, the times stay as they were; a newly created entry
			// keeps their defaults.
			if (catalogItem != null)
			{
				boostInfoContainer.RamainsTime = catalogItem.BoostTime;
				boostInfoContainer.ElpasedTime = TimeSpan.Zero;
			}

			BoostDataReceived.SafeInvoke();
		}

		private void OnBoostFinishedResponse(TbBoostChangeContainer container)
		{
			if (container.OpResult == OperationResult.Error)
			{
				PlayerIdentityScenario.Instance.Restart();
				return;
			}

			// Removal and notification come from BoostElapsed, so a finish from the server and a
			// local expiry behave the same.
			BoostElapsed(container.TbClientId);
		}
		
		#endregion
	}
}
