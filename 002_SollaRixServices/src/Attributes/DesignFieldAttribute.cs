/*
 * Marker attribute with no members that can be applied only to fields.
 */
using System;

namespace SollaRix.Services.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DesignFieldAttribute : Attribute {}
}
