/*
 * Base for the tile states, holding the shared tile context. The tile component is fetched from
 * the context on first use and reused after that.
 */
using UnityEngine;
using SollaRix.Client.CityBuilder.Controllers;

namespace SollaRix.Client.CityBuilder
{
	public class TileState
	{
		#region Protected members

	    protected ITileContext Context;
		private TileComponent _tileComponent;



        public TileState(ITileContext context)
        {
            Context = context;
        }

        #endregion

        protected TileComponent TileComponent
		{
			// If the context returns null, the lookup is tried again on the next access.
			get { return _tileComponent ?? (_tileComponent = Context.GetTileComponent()); }
		}
	}
}
