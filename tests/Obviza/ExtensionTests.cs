/*
 * Checks the Autofac registration helpers for extensions. WithExtensionMetadata attaches a parent
 * id and an order, taken from an [Extension] attribute or from explicit arguments.
 * GetChildrenExtensions resolves the extensions under a parent, sorted by order. A type without
 * the attribute is refused both at registration and in the generic lookup.
 */
using System;
using System.Linq;
using Autofac;
using NorteNor.OBVIZA;
using Xunit;

namespace Security.Tests.Obviza
{
    public class ExtensionTests
    {
        [Fact]
        public void ChildrenOfAParentComeBackInOrder()
        {
            var builder = new ContainerBuilder();
            // The counter view models take these two services in their constructors, so the
            // container needs them to resolve the children.
            builder.RegisterInstance(new NotificationManager()).As<INotificationManager>();
            builder.RegisterInstance(new NavigationManager()).As<INavigationManager>();
            // Order 1000 and 500 come from their [Extension] attributes.
            builder.RegisterType<CounterWarningViewModel>().As<IExtension>().WithExtensionMetadata();
            builder.RegisterType<CounterCriticalViewModel>().As<IExtension>().WithExtensionMetadata();
            // Explicit metadata places this item under Information with order 700.
            builder.RegisterType<SideMenuSubItemViewModel>().As<IExtension>()
                .WithExtensionMetadata("7E0D6D0C-0E4B-4F43-9C61-3C7C1B2D9A01", KnownIds.Console.Information, 700);
            builder.RegisterType<ReviewGroupViewModel>().As<IExtension>()
                .WithExtensionMetadata("0B1C2D3E-0E4B-4F43-9C61-3C7C1B2D9A02", KnownIds.Console.Menu);

            using (var container = builder.Build())
            {
                var children = container.GetChildrenExtensions(KnownIds.Console.Information).Select(p => p.GetType()).ToArray();

                // The children come back sorted by ascending order: 500, then 700, then 1000.
                Assert.Equal(new[] { typeof(CounterCriticalViewModel), typeof(SideMenuSubItemViewModel), typeof(CounterWarningViewModel) }, children);
                // An extension registered without an order still resolves under its parent.
                Assert.IsType<ReviewGroupViewModel>(container.GetChildrenExtensions(KnownIds.Console.Menu).Single());
            }
        }

        [Fact]
        public void ATypeWithoutExtensionAttributeIsRefused()
        {
            var builder = new ContainerBuilder();
            // With no arguments, the metadata must come from the attribute, which this type lacks.
            Assert.Throws<InvalidOperationException>(() => builder.RegisterType<SideMenuSubItemViewModel>().WithExtensionMetadata());
            using (var container = builder.Build())
            {
                // The generic lookup refuses the same type.
                Assert.Throws<InvalidOperationException>(() => container.GetChildrenExtensions<SideMenuSubItemViewModel>());
            }
        }
    }
}
