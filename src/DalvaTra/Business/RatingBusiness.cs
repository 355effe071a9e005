/*
 * Turns the stored star ratings for an item into a response holding how many ratings there are and
 * their mean, rounded up to the next half star. GetRatings validates the item ID and reads the
 * ratings. UpdateRatings hands a new rating to RatingDataAccess, which writes it and returns the
 * item's refreshed rating rows, and then aggregates them the same way. On failure both methods
 * keep the default 200 status code and change only the status message.
 */
using System;
using System.Data;
using DalvaTra.DataAccess;
using DalvaTra.DataTransferObject;

namespace DalvaTra.Business
{
    public class RatingBusiness
    {
        public RatingResponse GetRatings(string itemUID)
        {
            RatingResponse ratingResponse = new RatingResponse();
            RatingDataAccess ratingDataAccess = new RatingDataAccess();
            double ratingSum = 0;

            try
            {
                // Check if itemUID is valid
                if (long.TryParse(itemUID, out _))
                {
                    // Only numeric IDs reach the database; the data access layer parses the same
                    // string again to bind it as Int64.
                    DataSet ds = ratingDataAccess.GetRatings(itemUID);

                    // Check if records are available
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ratingResponse.RatingCount = ds.Tables[0].Rows.Count;

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ratingSum += Convert.ToDouble(dr["star_rating"]);
                        }

                        // The mean is computed in decimal, and RatingCount is also decimal, so
                        // this is not integer division.
                        ratingResponse.AggregateRating = Convert.ToDecimal(ratingSum) / ratingResponse.RatingCount;

                        double d = Convert.ToDouble(ratingResponse.AggregateRating);
                        // Rounds up to the next multiple of 0.5. Ratings 3, 4, 4 give 11/3 =
                        // 3.667; doubled that is 7.333, plus almost 1 is 8.333, truncated to 8,
                        // halved to 4.0. An exact 3.5 stays 3.5 because 7 + 0.999999999999999
                        // truncates to 7.
                        double rounded = ((int)((d * 2.0) + 0.999999999999999)) / 2.0;
                        ratingResponse.AggregateRating = Convert.ToDecimal(rounded);
                    }
                    else
                    {
                        ratingResponse.ResponseStatusMessage = "No data found";
                    }
                }
                else
                {
                    ratingResponse.ResponseStatusMessage = "Invalid itemuid";
                }
            }  
            catch (Exception ex)
            {
                throw ex;
            }

            return ratingResponse;
        }

        public RatingResponse UpdateRatings(RatingDataContract ratingDataContract)
        {
            RatingResponse ratingResponse = new RatingResponse();
            RatingDataAccess ratingDataAccess = new RatingDataAccess();
            decimal ratingSum = 0;

            try
            {
                // A null contract skips all the work and returns the default Success response with
                // zero count and zero rating.
                if (ratingDataContract != null)
                {
                    DataSet ds = ratingDataAccess.UpdateRatings(ratingDataContract);

                    // Check if records are available
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        ratingResponse.RatingCount = ds.Tables[0].Rows.Count;

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ratingSum += Convert.ToDecimal(dr["star_rating"]);
                        }

                        // Uses the same round-up-to-half as GetRatings, done with Math.Ceiling: 4,
                        // 4, 5 averages 4.333, doubled 8.667, ceiling 9, result 4.5.
                        ratingResponse.AggregateRating = Math.Ceiling(ratingSum / ratingResponse.RatingCount * 2) / 2;
                    }
                    else
                    {
                        // A null DataSet means the ID was not numeric or the stored procedure
                        // reported errors; an empty one means no rating rows came back after the
                        // write.
                        ratingResponse.ResponseStatusMessage = "Error occured while adding rating details.";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ratingResponse;
        }
    }
}
