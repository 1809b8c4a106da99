/*
 * Declares three empty, sealed marker attributes for fields, properties, parameters and methods;
 * they carry no data and no behaviour, so any null checking they name is left to tools that read
 * them.
 */
using System;

namespace NorteNor.OBVIZA
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Method)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Method)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Method)]
    public sealed class ItemNotNullAttribute : Attribute
    {
    }
}
