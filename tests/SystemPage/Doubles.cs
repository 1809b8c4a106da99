using System.Collections;
using System.Collections.Generic;
using DRARORO.DeviceAccessManager;
using DRARORO.SecureProducts.Interfaces;

namespace Security.Tests.SystemPage {
    // The console's IFactory with the model's registry storage (Mono's registry); the engine (COM) and the
    // audit are recorded here. Factory itself creates the COM engine, which aborts Mono.
    class TestFactory : IFactory {
        public TestRuntime TestRuntime { get; } = new TestRuntime();
        public TestAudit TestAudit { get; } = new TestAudit();
        public IRuntime Runtime => TestRuntime;
        public IStorageAdapter Storage { get; } = new RegistryStorageAdapter();
        public IAudit Audit => TestAudit;
        public ILog Log => null;
        public IXmlSigner XmlSigner => null;
    }

    class TestRuntime : IRuntime {
        public bool IsEnabled { get; set; }
        public ProductStatus CurrentStatus => IsEnabled ? ProductStatus.Enabled : ProductStatus.NotEnabled;
        public string MandatoryPassThroughDriveList => string.Empty;
        public string CurrentPassThroughDriveList => string.Empty;
        public IEnumerator DeviceEnumerator => new ArrayList().GetEnumerator();
    }

    class TestAudit : IAudit {
        public List<string> Changes { get; } = new List<string>();
        public List<bool> Switches { get; } = new List<bool>();
        public void AuditPolicyChange(string auditDetail) { Changes.Add(auditDetail); }
        public void AuditSwitchOnOff(bool isEnabled) { Switches.Add(isEnabled); }
    }

    // The page with the machine's configuration given here: reading the machine's own needs Windows (ADSI, COM).
    class TestPage : SystemPageViewModel {
        private readonly MachineConfiguration machine;
        public TestPage(IFactory factory, MachineConfiguration machine) : base(factory, null) { this.machine = machine; }
        protected override MachineConfiguration ReadMachineConfiguration() { return machine; }
    }
}
