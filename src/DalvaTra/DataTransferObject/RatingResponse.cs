/*
 * Response carrying an item's rating count and rounded average, on top of the status code and
 * message from ResponseBase.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace DalvaTra.DataTransferObject
{
    [DataContract(Namespace = "")]
    public class RatingResponse : ResponseBase
    {        
         /// <summary>
         /// Aggregate Rating
         /// </summary>
        [DataMember]
        public decimal AggregateRating { get; set; }

        /// <summary>
        /// Rating count
        /// </summary>
        [DataMember]
        public decimal RatingCount { get; set; }
    }
}
