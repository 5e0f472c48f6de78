using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums;

namespace SollaRix.Client.Mechanics.Buildings.Resources
{
    /// <summary>
    /// Sums the build prices of pending new objects per resource type. Any shortage of a non-Gems
    /// type is converted into Gems.
    /// </summary>
    public sealed class ResourcesRequiredForBuildCalculator
    {
        private readonly ResourceTypes targetResourceType = ResourceTypes.Gems;

        /// <summary>
        /// Static fields are initialized before any instance exists, so resourceTypes is ready
        /// here.
        /// </summary>
        private readonly IDictionary<ResourceTypes, int> spendResources = resourceTypes
                                                                              .ToDictionary(t => t, t => 0);

        private readonly ReferenceDataScenario referenceData;
        private readonly EditController editController;
        private readonly Model.IPlayerResources resources;

        public ResourcesRequiredForBuildCalculator(Model.IPlayerResources resources, ReferenceDataScenario referenceData, EditController editController)
        {
            this.resources = resources;
            this.referenceData = referenceData;
            this.editController = editController;
        }

        private static readonly IEnumerable<ResourceTypes> excepted = new[]
                                                                          {
                                                                              ResourceTypes.Unknown
                                                                          };

        /// <summary>
        /// A lazy query that calls Enum.GetValues again on every enumeration.
        /// </summary>
        private static readonly IEnumerable<ResourceTypes> resourceTypes = System.Enum.GetValues(typeof(ResourceTypes))
                                                                                    .Cast<ResourceTypes>()
                                                                                    .Except(excepted);

        /// <summary>
        /// Returns the same dictionary each call, and the next call overwrites it. Example: Gold
        /// price 500 with 300 owned converts the 200 shortage to Gems, sets Gold to 300, and adds
        /// the converted amount to Gems.
        /// </summary>
        public IDictionary<ResourceTypes, int> CalculateRequiredResources()
        {
            // clear required
            Clear();

            // calculate resources required for build
            foreach (EditActionBase ea in editController.EditActions)
            {
                var newObject = ea as NewObject;
                if (newObject != null)
                {
                    var catItem = referenceData.GetCatalogItem(ea.TileComponent.CatalogId);
                    var resourceType = catItem.BuildPriceResourceType;

                    // BuildPriceResourceType must not be Unknown, because the dictionary has no Unknown
                    // key and the indexer would throw.
                    spendResources[resourceType] += catItem.BuildPrice;
                }
            }

            // aggregate to one resource type, 
            // check what we have
            var required = 0;
            foreach (ResourceTypes type in resourceTypes)
            {
                // Gems is the conversion target, so its own shortage is never converted.
                if (type == targetResourceType)
                {
                    // nothing to check up
                    continue;
                }
                var price = spendResources[type];
                var amount = resources.Get(type);

                if (price > amount)// convert
                {
                    // convert the shortage
                    required += resources.Convert(price - amount, targetResourceType);

                    // spend what we have
                    spendResources[type] = amount;
                }
            }
            if (required > 0)
            {
                spendResources[targetResourceType] += required;
            }
            return spendResources;
        }

        private void Clear()
        {
            foreach (ResourceTypes resourceType in resourceTypes)
            {
                spendResources[resourceType] = 0;
            }
        }
    }
}
