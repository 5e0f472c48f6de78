/*
 * Takes the game from its initial context to the player's city map. Start hooks the city builder's
 * load-complete event and then calls LoadPlayerMap. On completion, the handler detaches itself and
 * reports success with a new PlayerMapContext. Stop detaches the handler and reports false with a
 * null context.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;

	public class InitialContextToPlayerMapContextTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly CityBuilderController _cityBuilderController;

		public InitialContextToPlayerMapContextTransition( IContextManager contextManager, CityBuilderController cityBuilderController )
		{
			_contextManager = contextManager;
			_cityBuilderController = cityBuilderController;
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			// The handler is attached before LoadPlayerMap so it cannot miss a completion raised
			// during that call.
			_cityBuilderController.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
			_cityBuilderController.LoadPlayerMap();
		}

		void IContextTransition.Stop()
		{
			_cityBuilderController.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;

			Finished.SafeInvoke( this, false, null );
		}

		private void OnPlayerMapLoadComplete()
		{
			_cityBuilderController.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;

			Finished.SafeInvoke( this, true , new Contexts.CityBuilder.PlayerMapContext( _contextManager,
				SollaRix.GameLogic.Instance,
				_cityBuilderController,
				MapManager.Instance ) );
		}
	}
}
