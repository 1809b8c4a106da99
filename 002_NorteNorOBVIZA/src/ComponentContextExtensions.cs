/*
 * Finds the extensions registered in Autofac under a given parent id and orders them by their
 * Order metadata. The parent id is given either directly or as the id on a type's
 * ExtensionAttribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autofac;

namespace NorteNor.OBVIZA
{
    public static class ComponentContextExtensions
    {
        public static IEnumerable<IExtension> GetChildrenExtensions(this IComponentContext componentContext,
            string extensionId)
        {
            // Resolve runs right away, but filtering, sorting and creating each extension through
            // Lazy.Value happen only when the result is enumerated. ParentId is compared with
            // ordinal ==, so case matters. OrderBy is stable, so entries with equal orders keep
            // their resolution order.
            return componentContext.Resolve<IEnumerable<Lazy<IExtension, ExtensionMetadata>>>()
                .Where(p => p.Metadata.ParentId == extensionId)
                .OrderBy(p => p.Metadata.Order)
                .Select(p => p.Value);
        }


        public static IEnumerable<IExtension> GetChildrenExtensions<T>(this IComponentContext componentContext)
        {
            // T's own Id becomes the parent filter, so this returns T's children, not T's
            // siblings.
            var attribute = ExtensionAttribute.GetExtensionAttribute<T>();
            return componentContext.GetChildrenExtensions(attribute.Id);
        }


        /// <summary>
        /// Metadata view that Autofac fills from the keys written by WithExtensionMetadata.
        /// DefaultValue(0) supplies Order when a registration has none.
        /// </summary>
        private class ExtensionMetadata
        {
            public string ParentId { get; set; }


            [DefaultValue(0)]
            public int Order { get; set; }
        }
    }
}
