/*
 * Resets the test database to a fixed set of rows before the "Database" collection runs. It
 * deletes all rows, then inserts three initiatives and three weekly statuses attached to
 * Warehouse. The status inserts find Warehouse by name, so they must run after that initiative
 * exists. Dates are relative to today, so the in-progress and completed split the tests expect
 * holds on any run day.
 */
namespace TelerikMvcPrototype.Tests
{
    using System;
    using System.Configuration;
    using Npgsql;
    using Xunit;

    /// <summary>
    /// Empties the test database and inserts the rows that every database test reads, once for the
    /// collection.
    /// </summary>
    public class Seed
    {
        /// <summary>
        /// xUnit builds this fixture once for the collection, before its first test, and shares it
        /// across all tests in it.
        /// </summary>
        public Seed()
        {
            var connectionString = ConfigurationManager.ConnectionStrings["ProjectManagementEntities"].ConnectionString;
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                // Status rows are deleted first because they refer to initiatives through
                // InitiativeId.
                new NpgsqlCommand("DELETE FROM WeeklyStatus; DELETE FROM Initiative", connection).ExecuteNonQuery();
                // End dates two months ahead, today and yesterday give one clearly open, one
                // boundary and one finished initiative.
                AddInitiative(connection, "Warehouse", DateTime.Today.AddMonths(2));
                AddInitiative(connection, "Billing", DateTime.Today);
                AddInitiative(connection, "Archive", DateTime.Today.AddDays(-1));
                // The weeks go in out of order, and one has a NULL closed count, so readers must
                // sort and handle NULL.
                AddStatus(connection, new DateTime(2026, 1, 17), 160, 2);
                AddStatus(connection, new DateTime(2026, 1, 3), 100, null);
                AddStatus(connection, new DateTime(2026, 1, 10), 130, 4);
            }
        }

        /// <summary>
        /// Budget is fixed at 1000 and every start date is three months before today, so only the
        /// name and end date vary.
        /// </summary>
        private static void AddInitiative(NpgsqlConnection connection, string name, DateTime endDate)
        {
            var command = new NpgsqlCommand("INSERT INTO Initiative (Name, Budget, StartDate, EndDate) "
                                            + "VALUES (@name, 1000, @startDate, @endDate)", connection);
            command.Parameters.AddWithValue("name", name);
            command.Parameters.AddWithValue("startDate", DateTime.Today.AddMonths(-3));
            command.Parameters.AddWithValue("endDate", endDate);
            command.ExecuteNonQuery();
        }

        private static void AddStatus(NpgsqlConnection connection, DateTime weekOf, decimal cost, int? closed)
        {
            // INSERT … SELECT takes Warehouse's Id as InitiativeId; if no such row existed,
            // nothing would be inserted. The other counts are fixed at 3 active, 1 resolved and 0
            // other.
            var command = new NpgsqlCommand("INSERT INTO WeeklyStatus (InitiativeId, WeekOf, Cost, ActiveDefectCount, "
                                            + "ResolvedDefectCount, ClosedDefectCount, OtherDefectCount) "
                                            + "SELECT Id, @weekOf, @cost, 3, 1, @closed, 0 FROM Initiative "
                                            + "WHERE Name = 'Warehouse'", connection);
            command.Parameters.AddWithValue("weekOf", weekOf);
            command.Parameters.AddWithValue("cost", cost);
            // A null int? boxes to a null reference, so DBNull.Value is sent instead to write SQL
            // NULL.
            command.Parameters.AddWithValue("closed", (object)closed ?? DBNull.Value);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Ties the "Database" name used by test classes to the Seed fixture.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Seed>
    {
    }
}
