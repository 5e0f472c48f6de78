/*
 * The context side of a tile state pattern. SetState swaps in states taken from the Get…State
 * methods, and the color, grayscale, glow and material calls change the tile's look.
 */
using UnityEngine;

namespace SollaRix.Client.CityBuilder
{
	public interface ITileContext
	{
		// API
		void SetState(ITileState s);
		void SetColor(Color color);
		void SetDefaultColor();
		void SetGrayScale();
		void SetDefaultGrayScale();
		void StartGlow();
		void StopGlow();
		void RestoreMaterialToDefault();
		TileComponent GetTileComponent();

		// States
		ITileState GetNewState();
		ITileState GetDefaultState();
		ITileState GetErrorState();
		ITileState GetSelectedState();
	}
}
