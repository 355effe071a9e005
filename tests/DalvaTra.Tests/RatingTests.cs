/*
 * Runs the rating flow against a real database: ratings go in through API.UpdateRatings with
 * "json" and "1", and they are read back through RatingBusiness.GetRatings. Each test takes a
 * fresh item UID, so rows left by earlier runs or by other tests never share an item with it.
 */
using System;
using DalvaTra.Business;
using DalvaTra.DataTransferObject;
using DalvaTra.WebService;
using Xunit;

namespace DalvaTra.Tests
{
    /// <summary>
    /// The rating jobs against the database that .ci/run makes from schema.sql
    /// </summary>
    public class RatingTests
    {
        /// <summary>
        /// Seeded with the current UTC ticks, so UIDs from one run lie above those from earlier
        /// runs.
        /// </summary>
        private static long _lastItemUID = DateTime.UtcNow.Ticks;

        private readonly API _api = new API();

        private static string NewItemUID()
        {
            // Pre-increment, so the first UID is the seed plus one, written as a decimal digit
            // string.
            return (++_lastItemUID).ToString();
        }

        private RatingResponse Rate(string itemUID, string userName, decimal ratingStar)
        {
            RatingDataContract rating = new RatingDataContract { ItemUID = itemUID, UserName = userName, Application = "tests", RatingStar = ratingStar };
            return _api.UpdateRatings("json", "1", rating);
        }

        [Fact]
        public void UpdateRatingsAnswersCountAndAverageAndRefusesASecondRating()
        {
            string itemUID = NewItemUID();

            Rate(itemUID, "ann", 4);
            RatingResponse response = Rate(itemUID, "bob", 5);
            Assert.Equal(2, response.RatingCount);
            // Two ratings, 4 and 5, give (4 + 5) / 2 = 4.5.
            Assert.Equal(4.5m, response.AggregateRating);

            // A second rating by the same user for the same item is answered with an error
            // message, and the count read back stays 2, so the repeat was not stored.
            response = Rate(itemUID, "ann", 1);
            Assert.Equal("Error occured while adding rating details.", response.ResponseStatusMessage);
            Assert.Equal(2, new RatingBusiness().GetRatings(itemUID).RatingCount);
        }

        [Fact]
        public void GetRatingsRoundsUpToTheNextHalfStar()
        {
            string itemUID = NewItemUID();
            RatingBusiness ratingBusiness = new RatingBusiness();

            Rate(itemUID, "ann", 4);
            Rate(itemUID, "bob", 5);
            Assert.Equal(4.5m, ratingBusiness.GetRatings(itemUID).AggregateRating);

            Rate(itemUID, "cid", 5);
            RatingResponse response = ratingBusiness.GetRatings(itemUID);
            Assert.Equal(3, response.RatingCount);
            // Three ratings, 4, 5 and 5, average 14 / 3 ≈ 4.67, which rounds up to the next half
            // star, 5, while 4.5 above stays as it is.
            Assert.Equal(5m, response.AggregateRating);
        }

        [Fact]
        public void GetRatingsAnswersNoDataOrInvalidItem()
        {
            RatingBusiness ratingBusiness = new RatingBusiness();

            Assert.Equal("No data found", ratingBusiness.GetRatings(NewItemUID()).ResponseStatusMessage);
            // An empty UID is refused as invalid, while an unknown but non-empty UID gives "No
            // data found".
            Assert.Equal("Invalid itemuid", ratingBusiness.GetRatings("").ResponseStatusMessage);
        }
    }
}
