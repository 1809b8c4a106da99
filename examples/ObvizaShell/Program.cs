/*
 * Does a console shell's part for NorteNor.OBVIZA.Framework and no more: starts Caliburn's runtime,
 * merges the library's resource dictionary into the application, lets Caliburn find the library's
 * views, registers a few of the library's extensions under the console menu's id in an Autofac
 * container, resolves them with GetChildrenExtensions and shows them in a group through Caliburn's
 * WindowManager.
 */
using System;
using System.Windows;
using Autofac;
using Caliburn.Micro;
using NorteNor.OBVIZA;

namespace ObvizaShell
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            // Caliburn's runtime: its XAML platform provider (else it counts as design mode and sets no view's DataContext) and IoC
            new Bootstrapper().Initialize();
            application.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/NorteNor.OBVIZA.Framework;component/Themes/Resources.xaml")
            });
            AssemblySource.Instance.RegisterAssembly(typeof(IExtension).Assembly);

            var builder = new ContainerBuilder();
            builder.RegisterType<SideMenuHeaderItemViewModel>().As<IExtension>()
                .WithExtensionMetadata("ObvizaShell.Credentials", KnownIds.Console.Menu, 1)
                .OnActivated(e => e.Instance.Configure("Credentials", BuiltInIcons.UserIcon));
            builder.RegisterType<SideMenuSubItemViewModel>().As<IExtension>()
                .WithExtensionMetadata("ObvizaShell.Password", KnownIds.Console.Menu, 2)
                .OnActivated(e => e.Instance.Configure("Password"));
            builder.RegisterType<SideMenuSubItemViewModel>().As<IExtension>()
                .WithExtensionMetadata("ObvizaShell.Pin", KnownIds.Console.Menu, 3)
                .OnActivated(e => e.Instance.Configure("PIN"));

            using (var container = builder.Build())
            {
                var menu = new ReviewGroupViewModel();
                menu.Configure("Console menu", container.GetChildrenExtensions(KnownIds.Console.Menu));
                new WindowManager().ShowDialog(menu);
            }
        }

        private sealed class Bootstrapper : BootstrapperBase
        {
        }
    }
}
