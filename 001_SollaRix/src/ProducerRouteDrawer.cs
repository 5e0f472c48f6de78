/*
 * Declares a sealed MonoBehaviour with no members.
 */
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using UnityEngine;

public sealed class ProducerRouteDrawer : MonoBehaviour
{
}
