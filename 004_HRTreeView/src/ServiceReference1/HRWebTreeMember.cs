/*
 * One tree node as it arrives from the service: each property marked DataMember is matched by its
 * name, so renaming one leaves that value at its default after a call.
 */
namespace HRTreeView.ServiceReference1 {
    
    /// <summary>
    /// Client side of part 003's HRWebTreeMember data contract: the same name and namespace, or the lists arrive empty.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="HRWebTreeMember", Namespace="http://schemas.datacontract.org/2004/07/HRTreeService")]
    public class HRWebTreeMember {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameA { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameE { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NodeType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HasChild { get; set; }
        
        /// <summary>
        /// Declared as object, so the serialized value carries its own type information and may be
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Parent_ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GrandCode { get; set; }
        
        /// <summary>
        /// The data contract serializer sends a byte array as base64 text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] imag { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Disc { get; set; }
    }
}
