/*
 * Exposes the rating operations as REST endpoints. Each request gets a fresh API instance
 * (PerCall), which delegates to RatingBusiness and returns its RatingResponse as the body.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Dynamic;
using DalvaTra.Business;
using Quarefen.Utilities;
using DalvaTra.DataTransferObject;


namespace DalvaTra.WebService
{
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class API
    {
        [OperationContract]
        [WebGet(UriTemplate = "{format}/{version}/GetRatings/{itemUID}")]
        public RatingResponse GetRatings(string format, string version, string itemUID)
        {
            RatingResponse ratingResponse = new RatingResponse();
            RatingBusiness ratingBusiness = new RatingBusiness();

            try
            {
                ratingResponse = ratingBusiness.GetRatings(itemUID);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The output format is set from the format URI segment only after the business call
            // returns without throwing; the version segment is not read.
            Utils _utils = new Utils();
            _utils.ExtractFormat(format);

            return ratingResponse;
        }

        [OperationContract]
        [WebInvoke(UriTemplate = "{format}/{version}/UpdateRatings", Method = "POST")]
        public RatingResponse UpdateRatings(string format, string version, RatingDataContract ratingDataContract)
        {
            RatingResponse ratingResponse = new RatingResponse();
            RatingBusiness ratingBusiness = new RatingBusiness();

            try
            {
                // Unlike GetRatings, this method does not apply the format segment, so the
                // response keeps whatever format the host selects.
                ratingResponse = ratingBusiness.UpdateRatings(ratingDataContract);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ratingResponse;
        }
    }
}
