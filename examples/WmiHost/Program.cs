/*
 * Does the WMI host's part for the Device Access Manager provider and no more: binds the provider's
 * singleton, hands a request document (a file argument or stdin) to the provider's entry point for
 * the request's kind and prints the response document. Managed-mode requests go through put.
 */
using System;
using System.IO;
using System.Xml.Linq;
using DRARORO.DeviceAccessManager;

namespace WmiHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string request = args.Length > 0 ? File.ReadAllText(args[0]) : Console.In.ReadToEnd();
            string response;
            WmiSystemSettings.GetInstance();
            switch (XDocument.Parse(request).Root.Name.LocalName)
            {
                case "get":
                    WmiSystemSettings.get(request, out response);
                    break;
                case "exec":
                    WmiSystemSettings.exec(request, out response);
                    break;
                default:
                    WmiSystemSettings.put(request, out response);
                    break;
            }

            Console.WriteLine(response);
            return 0;
        }
    }
}
