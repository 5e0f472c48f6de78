using System;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView
{
    /// <summary>
    /// Switches a tile between its built, construction, upgrade and ruined looks and reports the
    /// change through StateChanged.
    /// </summary>
    public interface ITileViewComponent
    {
        /// <summary>
        /// Происходит тогда, когда состояние тайла изменилось.
        /// </summary>
        event Action<TileViewComponentState> StateChanged;
                
        /// <summary>
        /// Показывает текущее состояние компонента.
        /// </summary>
        TileViewComponentState State { get; }

        /// <summary>
        /// Показывает игровой объект, который содержит все визуальные компоненты тайла.
        /// </summary>
        GameObject ContentGameObject { get; }

        /// <summary>
        /// Must run before any Display call, since it receives the tile and the prefab used for the
        /// normal view.
        /// </summary>
        void Initialize(TileComponent tileComponent, UnityEngine.Object normalViewPrefab);
        /// <summary>
        /// Rotation is a byte, so it holds only 0 to 255.
        /// </summary>
        void DisplayRotation(byte rotation);
        void DisplayBuild();
        void DisplayConstruction();
        void DisplayUpgrade();
        void DisplayRuined();
    }

    /// <summary>
    /// Values follow declaration order from zero, with Built as the default.
    /// </summary>
    public enum TileViewComponentState
    {
        /// <summary>
        /// Represents built object.
        /// </summary>
        Built,

        /// <summary>
        /// Represents constructing object.
        /// </summary>
        Construction,

        /// <summary>
        /// Represents upgrading object.
        /// </summary>
        Upgrading,

        /// <summary>
        /// Represents ruined object.
        /// </summary>
        Ruined
    }
}
