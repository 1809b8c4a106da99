/*
 * Stand-in for the SIAM provider framework's provider attribute, which cannot be had here. It
 * carries the identity that the framework reports for a provider class.
 */
using System;

namespace com.hp.siam.attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SiamProviderAttribute : Attribute
    {
        public SiamProviderAttribute(string correlationId, string version, string id, string skuCode, string modelCode, bool supportsRollback)
        {
            this.CorrelationID = correlationId;
            this.Version = version;
            this.ID = id;
            this.SupportsRollback = supportsRollback;
        }

        public string CorrelationID { get; set; }
        public string Version { get; set; }
        public string ID { get; set; }
        public string Description { get; set; }
        public string Publisher { get; set; }
        public bool SupportsRollback { get; set; }
    }
}
