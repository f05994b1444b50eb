/*
 * Reads the Initiative and WeeklyStatus tables from PostgreSQL into plain objects. Each property
 * hands a SELECT and a row-mapping delegate to Read, which runs the query on a fresh connection
 * and buffers every row. Nothing is cached or shared between reads, so each property access runs
 * its query again and sees current data. Filtering, ordering or joining on the returned queryables
 * runs in memory, not in SQL.
 */
namespace ProjectManagementData
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using Npgsql;

    /// <summary>
    /// Each property reads every row of its table when it is read, over the connection string
    /// named ProjectManagementEntities.
    /// </summary>
    public class ProjectManagementEntities
    {
        public IQueryable<Initiative> Initiative
        {
            get
            {
                // Each column is cast directly, so a NULL in any of these four columns would throw
                // InvalidCastException while the row is read.
                return Read("SELECT Name, Budget, StartDate, EndDate FROM Initiative",
                            r => new Initiative
                                     {
                                         Name = (string)r["Name"],
                                         Budget = (decimal)r["Budget"],
                                         StartDate = (DateTime)r["StartDate"],
                                         EndDate = (DateTime)r["EndDate"]
                                     });
            }
        }

        public IQueryable<WeeklyStatus> WeeklyStatus
        {
            get
            {
                // Id, WeekOf and Cost are cast directly and must not be NULL; the other columns
                // use as int?, so a NULL, arriving as DBNull, becomes null instead of throwing.
                return Read("SELECT Id, InitiativeId, WeekOf, Cost, ActiveDefectCount, ResolvedDefectCount, "
                            + "ClosedDefectCount, OtherDefectCount FROM WeeklyStatus",
                            r => new WeeklyStatus
                                     {
                                         Id = (int)r["Id"],
                                         InitiativeId = r["InitiativeId"] as int?,
                                         WeekOf = (DateTime)r["WeekOf"],
                                         Cost = (decimal)r["Cost"],
                                         ActiveDefectCount = r["ActiveDefectCount"] as int?,
                                         ResolvedDefectCount = r["ResolvedDefectCount"] as int?,
                                         ClosedDefectCount = r["ClosedDefectCount"] as int?,
                                         OtherDefectCount = r["OtherDefectCount"] as int?
                                     });
            }
        }

        /// <summary>
        /// Opens a connection for this call only and runs the query to the end. It passes each row
        /// to the mapper and returns the filled list as an in-memory IQueryable. If the
        /// configuration has no entry named ProjectManagementEntities, reading its ConnectionString
        /// throws NullReferenceException.
        /// </summary>
        private static IQueryable<T> Read<T>(string sql, Func<IDataRecord, T> row)
        {
            var rows = new List<T>();
            var connectionString = ConfigurationManager.ConnectionStrings["ProjectManagementEntities"].ConnectionString;
            using (var connection = new NpgsqlConnection(connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The mapper must copy values out now, because the reader moves on to the
                        // next row and is disposed after the loop.
                        rows.Add(row(reader));
                    }
                }
            }
            // The list is complete before the connection closes, so the result stays usable after
            // disposal.
            return rows.AsQueryable();
        }
    }
}
