/*
 * Stand-in for the SIAM provider framework's singleton service, which cannot be had here. A
 * provider derives from it and registers handlers on its events; the static get, put and exec
 * implementations parse a request document, raise the matching event and write the response
 * document. The document form is this stand-in's own plain XML:
 *   request:  <get|put|exec|enterManagedMode|exitManagedMode>
 *               <item name="IsEnabled" [value="1"] /> ...
 *             </...>
 *   response: <response code="0">
 *               <item name="IsEnabled" code="0" value="1" info="Success" interpretAs="int" /> ...
 *             </response>
 * A put implementation given an enterManagedMode or exitManagedMode document raises
 * OnEnterManagedMode or OnExitManagedMode with the document's items as put directives.
 * Description and ID are read from the provider's SiamProvider attribute in its assembly's
 * metadata (Mono.Cecil), because reflection over the class would load every attribute on it,
 * the WMI ones included, which Mono lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Mono.Cecil;
using com.hp.siam.attributes;
using com.hp.siam.models;

namespace com.hp.siam
{
    public class SiamGetMethodEventArgs : EventArgs
    {
        public List<SiamDirective> Request { get; set; }
        public SiamGetResponse Response { get; set; }
    }

    public class SiamPutMethodEventArgs : EventArgs
    {
        public List<SiamDirective> Request { get; set; }
        public SiamPutResponse Response { get; set; }
        public DocumentDispositionCode ResultCode { get; set; }
    }

    public class SiamToggleManagedModeArgs : EventArgs
    {
        public bool IsManaged { get; set; }
        public List<SiamDirective> Policy { get; set; }
    }

    public class SiamExecMethodEventArgs : EventArgs
    {
    }

    /// <summary>Base of a provider that the framework serves as one instance.</summary>
    public class SiamSingletonService
    {
        protected static readonly Logger logger = new Logger();

        public static event EventHandler<SiamGetMethodEventArgs> OnGetMethodCalled;
        public static event EventHandler<SiamPutMethodEventArgs> OnPutMethodCalled;
        public static event EventHandler<SiamToggleManagedModeArgs> OnEnterManagedMode;
        public static event EventHandler<SiamToggleManagedModeArgs> OnExitManagedMode;
        public static event EventHandler<SiamExecMethodEventArgs> OnExecMethodCalled;

        /// <summary>Gets the provider's description from its SiamProvider attribute.</summary>
        public string Description
        {
            get { return this.ProviderAttributeValue("Description"); }
        }

        /// <summary>Gets the provider's ID from its SiamProvider attribute.</summary>
        public string ID
        {
            get { return this.ProviderAttributeValue("ID"); }
        }

        /// <summary>Removes every handler registered on the framework's events.</summary>
        public void RemoveAllRegistrations()
        {
            OnGetMethodCalled = null;
            OnPutMethodCalled = null;
            OnEnterManagedMode = null;
            OnExitManagedMode = null;
            OnExecMethodCalled = null;
        }

        protected static int getImpl(string xml, out string xmlResponse)
        {
            XElement request = Parse(xml, "get");
            var args = new SiamGetMethodEventArgs { Request = request.Elements("item").Select(i => (SiamDirective)new SiamGet { Name = (string)i.Attribute("name") }).ToList() };
            OnGetMethodCalled?.Invoke(null, args);
            var items = args.Response?.responses ?? new List<SiamGetItemResponse>();
            return Respond(DocumentDispositionCode.Success, items.Select(r => Item(r.Name, r.Code, r.Info, r.Value, r.InterpretAs)), out xmlResponse);
        }

        protected static int putImpl(string xml, out string xmlResponse)
        {
            XElement request = Parse(xml, "put", "enterManagedMode", "exitManagedMode");
            List<SiamDirective> directives = request.Elements("item").Select(i => (SiamDirective)new SiamPut { Name = (string)i.Attribute("name"), Value = (string)i.Attribute("value") }).ToList();
            if (request.Name.LocalName != "put")
            {
                bool managed = request.Name.LocalName == "enterManagedMode";
                (managed ? OnEnterManagedMode : OnExitManagedMode)?.Invoke(null, new SiamToggleManagedModeArgs { IsManaged = managed, Policy = directives });
                return Respond(DocumentDispositionCode.Success, Enumerable.Empty<XElement>(), out xmlResponse);
            }

            var args = new SiamPutMethodEventArgs { Request = directives };
            OnPutMethodCalled?.Invoke(null, args);
            var items = args.Response?.responses ?? new List<SiamPutItemResponse>();
            return Respond(args.ResultCode, items.Select(r => Item(r.Name, r.Code, r.Info, null, null)), out xmlResponse);
        }

        protected static int execImpl(string xml, out string xmlResponse)
        {
            Parse(xml, "exec");
            OnExecMethodCalled?.Invoke(null, new SiamExecMethodEventArgs());
            return Respond(DocumentDispositionCode.Success, Enumerable.Empty<XElement>(), out xmlResponse);
        }

        /// <summary>The provider attribute's named values, read from the assembly once.</summary>
        private Dictionary<string, object> providerAttribute;

        private string ProviderAttributeValue(string name)
        {
            if (this.providerAttribute == null)
            {
                using (ModuleDefinition module = ModuleDefinition.ReadModule(this.GetType().Assembly.Location))
                {
                    CustomAttribute provider = module.GetType(this.GetType().FullName).CustomAttributes.First(a => a.AttributeType.FullName == typeof(SiamProviderAttribute).FullName);
                    this.providerAttribute = provider.Properties.ToDictionary(p => p.Name, p => p.Argument.Value);
                }
            }

            object value;
            this.providerAttribute.TryGetValue(name, out value);
            return (string)value;
        }

        private static XElement Parse(string xml, params string[] kinds)
        {
            XElement root = XDocument.Parse(xml).Root;
            if (!kinds.Contains(root.Name.LocalName))
            {
                throw new ArgumentException(string.Format("Expected a {0} request, got <{1}>", string.Join(" or ", kinds), root.Name.LocalName), "xml");
            }

            return root;
        }

        private static XElement Item(string name, int code, string info, string value, string interpretAs)
        {
            return new XElement("item", new XAttribute("name", name ?? string.Empty), new XAttribute("code", code),
                value == null ? null : new XAttribute("value", value), info == null ? null : new XAttribute("info", info),
                interpretAs == null ? null : new XAttribute("interpretAs", interpretAs));
        }

        /// <summary>Writes the response document; a successful document with a failed item becomes a partial success.</summary>
        private static int Respond(DocumentDispositionCode code, IEnumerable<XElement> items, out string xmlResponse)
        {
            List<XElement> list = items.ToList();
            if (code == DocumentDispositionCode.Success && list.Any(i => (int)i.Attribute("code") != 0))
            {
                code = DocumentDispositionCode.PartialSuccess;
            }

            xmlResponse = new XElement("response", new XAttribute("code", (int)code), list).ToString();
            return (int)code;
        }
    }
}
