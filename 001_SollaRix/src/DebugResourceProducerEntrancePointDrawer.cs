/*
 * Draws a gizmo sphere of the configurable Radius at the entrance endpoint of the selected tile
 * component. It draws only when that component is a resource production building with a map route.
 */
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using UnityEngine;

public class DebugResourceProducerEntrancePointDrawer : MonoBehaviour 
{
    public float Radius = 1.0f;

    private void OnDrawGizmos()
    {
        TileComponent selectedComponent = ObjectsDragController.Instance.SelectedComponent;

        if(selectedComponent != null)
        {
            ResourceProductionBuildingComponent productionBuilding = ResourceProductionManager.Instance.GetProductionBuildingComponent(selectedComponent);

            // Both checks must pass; a producer without a MapRoute draws nothing.
            if ((productionBuilding != null) && (productionBuilding.MapRoute != null))
            {
                Vector3 entrancePointPosition = productionBuilding.GetEntranceEndpont().Offset.RealPosition();

                Gizmos.DrawSphere(entrancePointPosition, Radius);
            }
        }
    }
}
