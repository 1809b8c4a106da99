/*
 * Class attribute naming an extension's id, its parent's id and a sort order. MetadataAttribute
 * lets MEF expose these properties as export metadata. The static helpers read the attribute from
 * a type for Autofac registration, navigation and child lookup, and they throw rather than return
 * null when it is missing.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NorteNor.OBVIZA
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute(string id, string parentId)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(id));
            }
            if (string.IsNullOrWhiteSpace(parentId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(parentId));
            }

            Id = id;
            ParentId = parentId;
        }


        public string Id { get; private set; }
        public string ParentId { get; private set; }
        /// <summary>
        /// Order is the only property with a public setter, so it is given as a named argument, for
        /// example [Extension(id, parentId, Order = 2)]. Otherwise it stays 0.
        /// </summary>
        public int Order { get; set; }

        public static ExtensionAttribute GetExtensionAttribute<T>()
        {
            return GetExtensionAttribute(typeof(T));
        }


        public static ExtensionAttribute GetExtensionAttribute(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            // AllowMultiple is left at false, so at most one instance can be declared, and
            // SingleOrDefault yields that instance or null.
            var result = type.GetCustomAttributes(false).OfType<ExtensionAttribute>().SingleOrDefault();
            if (result == null)
            {
                throw new InvalidOperationException(string.Format("Type {0} is not marked by {1}.", type,
                    typeof(ExtensionAttribute)));
            }
            return result;
        }
    }
}
