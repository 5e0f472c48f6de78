/*
 * Editor debugging component that draws map connectivity as Unity gizmos. OnDrawGizmos calls
 * whichever drawing method is currently selected. Awake selects the waypoint graph of MapManager's
 * current map; the context menu switches to the node graph of the player map container. Both modes
 * draw a sphere per point and a line per neighbour link. Each point is raised 2 units above the
 * previous one and each of its links 0.2 above the last, so overlapping lines stay apart.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;
using Map = SollaRix.Services.MapFormats.v4.Map;

public class DebugDrawGraphInGizmos : MonoBehaviour
{
    /// <summary>
    /// Null until Awake runs; while null, OnDrawGizmos draws nothing.
    /// </summary>
    private Action _onDrawGizmosAction;

    private void Awake()
    {
        _onDrawGizmosAction = DrawWaypoints;
    }

    private void OnDrawGizmos()
    {
        if (_onDrawGizmosAction != null)
        {
            _onDrawGizmosAction();
        }
    }

    private void DrawNodes()
    {
        MapContainer map = PlayerMapLoader.Instance.MapContainer;
        if (map == null)
        {
            return;
        }

        // Example: node 0 is drawn at height 2 and node 1 at 4, and node 1's third link at 4 + 0.4
        // = 4.4.
        float height = 2.0f;
        for (int i = 0, count = map.NodeCount; i < count; ++i)
        {
            MapNode node = map.Node(i);

            Vector3 center = node.Position.RealPosition();
            center.y = height;
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(center, 2.0f);

            IEnumerable<MapNode> naibors = node.GetNeighbours(map);
            float heightOffset = 0;
            foreach (MapNode naibor in naibors)
            {
                Vector3 from = node.Position.RealPosition();
                from.y = height + heightOffset;

                Vector3 to = naibor.Position.RealPosition();
                to.y = height + heightOffset;
                Gizmos.DrawLine(from, to);

                heightOffset += 0.2f;
            }

            height += 2;
        }
    }

    private void DrawWaypoints()
    {
        Map map = MapManager.Instance.Map;
        if (map == null)
        {
            Debug.Log("Map is null");
            return;
        }

        Pointer[] waipoints = map.WayPoints;
        if (waipoints == null)
        {
            Debug.Log("waypoints is null");
            return;
        }

        float height = 2.0f;
        for (int i = 0, count = waipoints.Length; i < count; ++i)
        {
            Pointer waipoint = waipoints[i];

            Vector3 center = waipoint.Position.RealPosition();
            center.y = height;
            Gizmos.color = Color.blue;
            Gizmos.DrawSphere(center, 2.0f);

            float heightOffset = 0;
            // Each neighbour is an index into the waypoint array.
            foreach (ushort naiborIndex in waipoint.Nabers)
            {
                // An index past the array end gets a larger red sphere at the waypoint's
                // unadjusted position instead of a line; the colour is restored and the offset
                // still advances.
                if (naiborIndex >= waipoints.Length)
                {
                    var tempColor = Gizmos.color;
                    Gizmos.color = Color.red;
                    Gizmos.DrawSphere(waipoint.Position.RealPosition(), 3);
                    Gizmos.color = tempColor;
                }
                else
                {
                    Vector3 from = waipoint.Position.RealPosition();
                    from.y = height + heightOffset;

                    Vector3 to = waipoints[naiborIndex].Position.RealPosition();
                    to.y = height + heightOffset;
                    Gizmos.DrawLine(from, to);
                }

                heightOffset += 0.2f;
            }

            height += 2;
        }
    }

    [ContextMenu("Draw nodes")]
    private void SwitchToNodes()
    {
        _onDrawGizmosAction = DrawNodes;
    }

    [ContextMenu("Draw waypoints")]
    private void SwitchToWaypoints()
    {
        _onDrawGizmosAction = DrawWaypoints;
    }
}
