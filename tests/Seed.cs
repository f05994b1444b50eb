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
        public Seed()
        {
            var connectionString = ConfigurationManager.ConnectionStrings["ProjectManagementEntities"].ConnectionString;
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                new NpgsqlCommand("DELETE FROM WeeklyStatus; DELETE FROM Initiative", connection).ExecuteNonQuery();
                AddInitiative(connection, "Warehouse", DateTime.Today.AddMonths(2));
                AddInitiative(connection, "Billing", DateTime.Today.AddMonths(1));
            }
        }

        private static void AddInitiative(NpgsqlConnection connection, string name, DateTime endDate)
        {
            var command = new NpgsqlCommand("INSERT INTO Initiative (Name, Budget, StartDate, EndDate) "
                                            + "VALUES (@name, 1000, @startDate, @endDate)", connection);
            command.Parameters.AddWithValue("name", name);
            command.Parameters.AddWithValue("startDate", DateTime.Today.AddMonths(-3));
            command.Parameters.AddWithValue("endDate", endDate);
            command.ExecuteNonQuery();
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Seed>
    {
    }
}
