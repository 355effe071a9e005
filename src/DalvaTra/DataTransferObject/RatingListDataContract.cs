using System.Runtime.Serialization;
using System.ServiceModel;


namespace DalvaTra.DataTransferObject
{
    /// <summary>
    /// Uses an empty namespace, like RatingDataContract, so its elements serialize without a
    /// namespace qualifier.
    /// </summary>
    [DataContract(Namespace = "")]
    public class RatingListDataContract
    {

        /// <summary>
        ///  Item identifier
        /// </summary>
        [DataMember]
        public string ItemUID { get; set; }

        /// <summary>
        /// item status
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        ///  Numeric rating
        /// </summary>
        [DataMember]
        public decimal RatingStar { get; set; }
    }
}
