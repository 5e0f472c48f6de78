/*
 * Editor debugging component that draws gizmos for the tile component currently selected in the
 * ObjectsDragController. The drawing routine is a static method held in a delegate, set to cell
 * occupancy by default. The context menu switches it to the layout view, showing marker cells and
 * endpoint direction lines. It can also switch to the neighbours view: a sphere at the component
 * and lines to each neighbour. Nothing is drawn when there is no controller or no selection.
 */
using System;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services;
using UnityEngine;


public class DebugDrawLayoutInGizmos : MonoBehaviour
{
    /// <summary>
    /// A field initializer may only reference DrawCells because it is static; an instance method
    /// would need this.
    /// </summary>
    private Action<TileComponent> _drawGizmos = DrawCells;

    [ContextMenu("Draw layout in gizmos")]
    private void StartDrawLayout()
    {
        _drawGizmos = DrawLayout;
    }

    [ContextMenu("Draw neighbours in gizmos")]
    private void StartDrawNeighbours()
    {
        _drawGizmos = DrawNeighbours;
    }

    private void OnDrawGizmos()
    {
        var controller = ObjectsDragController.Instance;
        if (controller == null || controller.SelectedComponent == null)
        {
            return;
        }

        var selectedComponent = controller.SelectedComponent;
        _drawGizmos.SafeInvoke(selectedComponent);
    }

    private static void DrawLayout(TileComponent selectedComponent)
    {
        Gizmos.color = Color.magenta;

        // Each marker is drawn as a cube one map cell wide on every side.
        var size = Vector3.one * MapManager.MapCellSize;
        var markerPositions = selectedComponent.GetMarkerPositions();
        foreach (var markerPosition in markerPositions)
        {
            var worldPosition = markerPosition.RealPosition();
            Gizmos.DrawCube(worldPosition, size);
        }

        Gizmos.color = Color.yellow;
        var endpoints = selectedComponent.GetEndpoints();
        foreach (var endpoint in endpoints)
        {
            var offset = endpoint.Offset.RealPosition();
            var directedPosition = endpoint.DirectedPosition.RealPosition();
            Gizmos.DrawLine(offset, directedPosition);
        }
    }

    private static void DrawNeighbours(TileComponent selectedComponent)
    {
        var componentPosition = selectedComponent.Position.RealPosition();

        Gizmos.color = Color.red;
        // The component's sphere has a radius of one cell; neighbour spheres use 0.75 of a cell.
        Gizmos.DrawSphere(componentPosition, MapManager.MapCellSize);

        foreach (var neighbour in selectedComponent.Neighbours)
        {
            var neighbourPosition = neighbour.Position.RealPosition();

            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(componentPosition, neighbourPosition);

            Gizmos.color = Color.gray;
            Gizmos.DrawSphere(neighbourPosition, MapManager.MapCellSize * 0.75f);
        }
    }

    private static void DrawCells(TileComponent component)
    {
        Vector3 height = Vector3.up;

        // This view reads every cell of the player map container rather than the component's
        // layout; the container is not null-checked here.
        MapContainer map = PlayerMapLoader.Instance.MapContainer;
        for (int z = 0, width = (int) map.Size.X; z < width; ++z)
        {
            for (int x = 0, length = (int) map.Size.Z; x < length; ++x)
            {
                MapCell cell = map.Cell(z, x);
                if (cell.Contains(component))
                {
                    Vector3 center = height + cell.Position.RealPosition();
                    // Each matching cell raises the next sphere by one unit: the first match is
                    // drawn one unit above its cell, the second two, and so on.
                    height += Vector3.up;

                    Gizmos.DrawSphere(center, 1.0f);
                }
            }
        }
    }
}
