/*
 * Autofac registration helpers that attach metadata to a component: its place in the extension
 * tree (id, parent id, order), its credential types, or a navigation target. Values are stored
 * under the keys Id, ParentId, Order, CredentialTypes and NavigateToExtensionId.
 * ComponentContextExtensions reads ParentId and Order back by property name when it resolves
 * Lazy<IExtension, ExtensionMetadata>, so renaming an ExtensionAttribute property changes the
 * stored key and breaks that lookup. Every helper returns the builder, so calls can be chained.
 */
using System;
using System.Linq.Expressions;
using Autofac;
using Autofac.Builder;
using NorteNor.Interop;

namespace NorteNor.OBVIZA
{
    public static class AutofacExtensions
    {
        /// <summary>
        /// Both ids must be non-blank, which matches the ExtensionAttribute constructor, so this
        /// path cannot register an id the attribute would reject. Order defaults to 0, which sorts
        /// before any sibling with a positive order.
        /// </summary>
        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> WithExtensionMetadata<
            TLimit, TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registrationBuilder, string id,
            string parentId, int order = 0)
        {
            if (registrationBuilder == null)
            {
                throw new ArgumentNullException(nameof(registrationBuilder));
            }
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(id));
            }
            if (string.IsNullOrWhiteSpace(parentId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(parentId));
            }
            // Strongly typed metadata: each For call stores its value under the selected
            // property's name as the key.
            return registrationBuilder.WithMetadata<ExtensionAttribute>(m =>
            {
                m.For(p => p.Id, id);
                m.For(p => p.ParentId, parentId);
                m.For(p => p.Order, order);
            });
        }

        /// <summary>
        /// Takes id, parent id and order from the ExtensionAttribute declared directly on TLimit.
        /// If TLimit has none, InvalidOperationException is thrown, so the component type itself
        /// must carry the attribute.
        /// </summary>
        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> WithExtensionMetadata<TLimit,
            TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registrationBuilder)
        {
            if (registrationBuilder == null)
            {
                throw new ArgumentNullException(nameof(registrationBuilder));
            }
            var attribute = ExtensionAttribute.GetExtensionAttribute<TLimit>();
            return WithExtensionMetadata(registrationBuilder, attribute.Id, attribute.ParentId, attribute.Order);
        }

        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> WithCredentialTypesMetadata<
            TLimit, TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registrationBuilder,
            CredentialTypes credentialTypes)
        {
            if (registrationBuilder == null)
            {
                throw new ArgumentNullException(nameof(registrationBuilder));
            }
            // Stored under the literal key CredentialTypes, so any reader must use exactly that
            // string.
            return registrationBuilder.WithMetadata("CredentialTypes", credentialTypes);
        }

        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> WithNavigationMetadata<TLimit,
            TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registrationBuilder,
            string navigateToExtensionId)
        {
            if (registrationBuilder == null)
            {
                throw new ArgumentNullException(nameof(registrationBuilder));
            }
            if (string.IsNullOrEmpty(navigateToExtensionId))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(navigateToExtensionId));
            }
            // Stored under the literal key NavigateToExtensionId, holding the target extension's
            // id as a string.
            return registrationBuilder.WithMetadata("NavigateToExtensionId", navigateToExtensionId);
        }
    }
}
