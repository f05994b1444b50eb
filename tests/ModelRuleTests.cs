/*
 * Checks InitiativeModel and ReportsModel rules without a database. It builds uninitialized
 * instances and sets only the properties each rule reads.
 */
namespace TelerikMvcPrototype.Tests
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using ProjectManagementData;
    using TelerikMvcPrototype.Models;
    using Xunit;

    /// <summary>
    /// The models are made without their constructors, which would query the database.
    /// </summary>
    public class ModelRuleTests
    {
        [Fact]
        public void TotalDefectCountAddsNullAsZero()
        {
            // With no constructor run, CurrentStatus is unset, and the test expects a total of 0
            // rather than an exception.
            var model = (InitiativeModel)FormatterServices.GetUninitializedObject(typeof(InitiativeModel));
            Assert.Equal(0, model.TotalDefectCount);

            // ClosedDefectCount stays null here, so the expected total is 3 + 2 + 0 + 1 = 6.
            model.CurrentStatus = new WeeklyStatus { ActiveDefectCount = 3, ResolvedDefectCount = 2, OtherDefectCount = 1 };
            Assert.Equal(6, model.TotalDefectCount);
        }

        [Fact]
        public void CurrentWeekIsTheSaturdayBeforeThisWeek()
        {
            var model = (InitiativeModel)FormatterServices.GetUninitializedObject(typeof(InitiativeModel));

            Assert.Equal(DayOfWeek.Saturday, model.CurrentWeek.DayOfWeek);
            // A gap of 1 to 7 days means that on a Saturday the previous Saturday is expected, not
            // today.
            Assert.InRange((DateTime.Today - model.CurrentWeek).Days, 1, 7);
        }

        [Fact]
        public void IdealBudgetStepsByTheAverageChange()
        {
            // Only the ends matter: (220 − 100) / 3 steps = 40, so the line runs 100, 140, 180,
            // 220, ignoring the middle costs 130 and 160.
            Assert.Equal(new[] { 100m, 140m, 180m, 220m }, IdealBudget(100, 130, 160, 220));
            Assert.Equal(new[] { 75m }, IdealBudget(75));
            Assert.Empty(IdealBudget());
            // A null Status is expected to yield the fixed series 100 to 500, unlike an empty one,
            // which yields nothing.
            Assert.Equal(new[] { 100m, 200m, 300m, 400m, 500m }, IdealBudget(null));
        }

        private static decimal[] IdealBudget(params decimal[] costs)
        {
            var model = (ReportsModel)FormatterServices.GetUninitializedObject(typeof(ReportsModel));
            // Null is passed through as null so the model's own null case is exercised, not an
            // empty sequence.
            model.Status = costs == null ? null : costs.Select(c => new WeeklyStatus { Cost = c });
            return model.IdealBudget.ToArray();
        }
    }
}
