using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using DRARORO.DeviceAccessManager;
using NorteNor.OBVIZA;

namespace SystemPageHost
{
    /// <summary>
    /// Does the client console's part for the System page: creates the page on the real factory,
    /// loads it and shows it. Needs Windows (WPF, the engine, the registry) and administrator rights to save.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();

            // Caliburn's runtime: its XAML platform provider (else it counts as design mode and sets no view's DataContext) and IoC
            new Bootstrapper().Initialize();

            // Caliburn finds SystemPageView and the framework's MessageBoxView in these assemblies.
            AssemblySource.Instance.RegisterAssembly(typeof(SystemPageViewModel).Assembly).RegisterAssembly(typeof(MessageBoxViewModel).Assembly);

            WindowManager windowManager = new WindowManager();
            SystemPageViewModel page = new SystemPageViewModel(new Factory(), windowManager);
            page.Load(true);

            windowManager.ShowWindow(page, null, new Dictionary<string, object>
            {
                { "Title", DRARORO.DeviceAccessManager.Strings.Properties.Resources.SystemPageTitle },
                { "SizeToContent", SizeToContent.Manual },
                { "Width", 900.0 },
                { "Height", 700.0 }
            });
            application.Run();
        }

        private sealed class Bootstrapper : BootstrapperBase
        {
        }
    }
}
