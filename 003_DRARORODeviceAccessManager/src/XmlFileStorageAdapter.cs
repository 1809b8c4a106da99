/*
 * Persists a DeviceAccessPolicy as DataContract XML in one fixed file; both properties call Load,
 * so each read reparses the whole file.
 */
using System.IO;
using System.Runtime.Serialization;

namespace DRARORO.DeviceAccessManager
{
    public class XmlFileStorageAdapter : IStorageAdapter
    {
		private const string Location = @"C:\policy.xml";
		public int StoredPolicyRevision
		{
			get
			{
				return Load().Revision; 
			}
		}

        public bool IsManagedCentrally
        {
            get
            {
                return Load().IsManagedCentrally;
            }
        }
        public DeviceAccessPolicy Load()
        {
			var ser = new DataContractSerializer(typeof (DeviceAccessPolicy));
			DeviceAccessPolicy policy = null;

			using (FileStream stream = File.OpenRead(Location))
			{
				// `as` yields null instead of throwing when the root object is another type.
				policy = ser.ReadObject(stream) as DeviceAccessPolicy;
			}
			return policy;
        }

        public void Save(DeviceAccessPolicy policy)
        {
			var ser = new DataContractSerializer(typeof(DeviceAccessPolicy));

			// File.Create overwrites an existing file, so each Save replaces the previous policy
			// entirely.
			using (FileStream stream = File.Create(Location))
			{
				ser.WriteObject(stream, policy);
			}
        }
    }
}
