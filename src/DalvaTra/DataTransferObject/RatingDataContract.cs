/*
 * Defines the request body for posting a rating and the status fields that rating responses
 * inherit. The empty namespace keeps the serialized element names unqualified.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace DalvaTra.DataTransferObject
{
    [DataContract(Namespace = "")]
    public class RatingDataContract
    {
        /// <summary>
        /// Item identifier
        /// </summary>
        [DataMember]
        public string ItemUID { get; set; }

        /// <summary>
        /// Numeric rating
        /// </summary>
        [DataMember]
        public decimal RatingStar { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Application
        /// </summary>
        [DataMember]
        public string Application { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "")]
    public class ResponseBase
    {
        /// <summary>
        /// New responses start with code 200 and message Success; the business code overwrites only
        /// the message on failure.
        /// </summary>
        public ResponseBase()
        {
            ResponseStatusCode = "200";
            ResponseStatusMessage = "Success";
        }

        [DataMember]
        public string ResponseStatusCode { get; set; }

        [DataMember]
        public string ResponseStatusMessage { get; set; }
    }
}
