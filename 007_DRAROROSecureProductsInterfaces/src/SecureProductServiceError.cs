/*
 * Data contract whose single Message member is serialized to the client as the detail of the
 * product fault and web fault exceptions.
 */
namespace DRARORO.SecureProducts.Interfaces
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains details about a service error
    /// </summary>
    [DataContract]
    public class SecureProductServiceError
    {
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        [DataMember]
        public string Message 
        {
            get;
            set;
        }
    }
}
