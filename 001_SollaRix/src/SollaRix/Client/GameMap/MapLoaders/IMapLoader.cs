using UnityEngine;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.Client.GameMap.MapLoaders
{
	/// <summary>
	/// Each loader builds a map under a given transform and must tear it down again in UnloadMap.
	/// </summary>
	public interface IMapLoader
	{
		#region Properties

		/// <summary>
		/// Name tells loaders apart.
		/// </summary>
		string Name { get; }

		#endregion

		#region Functions

		/// <summary>
		/// Loads the specified map.
		/// </summary>
		/// <param name="map">Map.</param>
		/// <param name="transform">Transform.</param>
		void LoadMap(Map map, Transform transform);

		/// <summary>
		/// Unloads the map.
		/// </summary>
		void UnloadMap();

		#endregion
	}
}
