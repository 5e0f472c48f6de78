/*
 * A tile state that reacts to select, deselect, new-building and cancel-editing calls, and is
 * applied with ApplyState. TileType lists the tile kinds, with NotDetected set to -1.
 */
using UnityEngine;

namespace SollaRix.Client.CityBuilder
{
	public interface ITileState
	{
		void OnSelect();
		void OnDeselect();
		void OnNewBuilding();
		void OnCancelEditing();
		void ApplyState();
	}

	public enum TileType
	{
		Tile,
		Trap,
		Building,
		RoadBlock,
		ResourceSack,
		ChampionGrave,
		NotDetected = -1
	}
}
