namespace HRTreeService
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Web tree member.
    /// </summary>
    [DataContract]
    public class HRWebTreeMember
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid ID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Arabic name.
        /// </summary>
        /// <value>The name a.</value>
        [DataMember]
        public string NameA
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the English name.
        /// </summary>
        /// <value>The name e.</value>
        [DataMember]
        public string NameE
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the node.
        /// </summary>
        /// <value>The type of the node.</value>
        [DataMember]
        public int NodeType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has child.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has child; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public int HasChild
        {
            // Filled by int.Parse of the view column, so it holds a number rather than a flag.
            // getData does not restrict it to 0 or 1.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parent_ ID.
        /// </summary>
        /// <value>The parent_ ID.</value>
        [DataMember]
        public object Parent_ID
        {
            // Typed as object so a row without a parent can carry null; otherwise it holds the raw
            // value of the Parent_ID column.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the code of the grand.
        /// </summary>
        /// <value>The code of the grand.</value>
        [DataMember]
        public string GrandCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the imag.
        /// </summary>
        /// <value>The imag.</value>
        [DataMember]
        public byte[] imag
        {
            // Null when the view's imag column is DBNull.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the person disc.
        /// </summary>
        /// <value>The disc.</value>
        [DataMember]
        public string Disc
        {
            // getData does not set this, so members returned by the tree operations carry null
            // here.
            get;
            set;
        }
    }
}
