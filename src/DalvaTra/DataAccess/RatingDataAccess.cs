/*
 * Reads and writes item star ratings through the shared Database from DatabaseFactory. GetRatings
 * runs a parameterised select of every rating row for one item and returns them as a DataSet whose
 * first table RatingBusiness aggregates. UpdateRatings calls a stored procedure with the item,
 * user, application and rating, and checks its error output. On success it re-reads the item's
 * ratings through GetRatings, so the caller gets the updated rows in the same shape.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DalvaTra.DataTransferObject;


namespace DalvaTra.DataAccess
{
    public class RatingDataAccess
    {
        DatabaseFactory databaseFactory = new DatabaseFactory();

        public DataSet GetRatings(string itemUID)
        {
            Database db = databaseFactory.GetDatabaseInstance();

            DataSet dataSet = null;
            string sqlCommand = string.Empty;

            try
            {
                // The item ID is bound through the :ITEMUID placeholder rather than concatenated
                // into the SQL text.
                sqlCommand = "select item_uid,star_rating from user_web.item_rating  where item_uid = :ITEMUID"; 

                using (DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand))
                {
                     long l_itemUid;
                        // A non-numeric ID leaves l_itemUid at 0, so the query looks up item 0;
                        // RatingBusiness screens out such IDs before calling.
                        long.TryParse(itemUID, out l_itemUid);

                    db.AddInParameter(dbCommand, ":ITEMUID", DbType.Int64, l_itemUid);
                    dataSet = db.ExecuteDataSet(dbCommand);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        public DataSet UpdateRatings(RatingDataContract ratingDataContract)
        {
            Database db = databaseFactory.GetDatabaseInstance();
            RatingResponse ratingResponse = new RatingResponse();

            DataSet dataset = null;

            try
            {   int recordsEffected = 0;
                using (DbCommand dbCommand = db.GetStoredProcCommand("BKPOWER.USERWEB_ITEM_RATING_PKG.ITEM_RATING_UPDATE"))
                {
                     long l_itemUid,l_rating;
                        // A non-numeric ID returns null before anything executes, and
                        // RatingBusiness reports that as an error.
                        if (!long.TryParse(ratingDataContract.ItemUID, out l_itemUid))
                        {
                            return dataset;
                        }
                        // Convert.ToInt64 on a decimal rounds to the nearest whole number with
                        // ties to even, so 4.5 is sent as 4 and 3.7 as 4.
                        l_rating=Convert.ToInt64(ratingDataContract.RatingStar);
                        db.AddInParameter(dbCommand, "n_Item_uid", DbType.Int64,l_itemUid);
                        db.AddInParameter(dbCommand, "v_username", DbType.String, ratingDataContract.UserName);
                        db.AddInParameter(dbCommand, "v_application", DbType.String, ratingDataContract.Application);
                        db.AddInParameter(dbCommand, "n_rating", DbType.Int64,l_rating);
                        db.AddOutParameter(dbCommand, "v_errors", DbType.String, 4000);

                        recordsEffected = db.ExecuteNonQuery(dbCommand);
                        // v_errors comes back as DBNull when the procedure sets nothing, and
                        // DBNull.ToString() is empty, so that case counts as success.
                        var outputValueResult =  db.GetParameterValue(dbCommand, "v_errors");          
                         string v_errors = outputValueResult == null ? null : outputValueResult.ToString();
                         // Any non-blank error text leaves dataset null, which the caller treats
                         // as a failed update.
                         if(!string.IsNullOrWhiteSpace(v_errors))
                        {
                          if(v_errors.Contains("errEXIST")){ratingResponse.ResponseStatusMessage=v_errors;}

                        }
                        else
                         dataset = GetRatings(ratingDataContract.ItemUID);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataset;
        }
    }
}
