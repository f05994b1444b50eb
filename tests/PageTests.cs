/*
 * Runs the Home, Reports and Charts controllers against the seeded test database and checks the
 * models and view data they return. Every expected value traces to the rows Seed inserts. Those
 * rows are three initiatives ending two months ahead, today and yesterday, and three weekly
 * statuses for Warehouse. The tests only read data, so they can share the one seeding.
 */
namespace TelerikMvcPrototype.Tests
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using TelerikMvcPrototype.Controllers;
    using TelerikMvcPrototype.Models;
    using Xunit;

    /// <summary>
    /// Joins the collection whose Seed fixture fills the database once before these tests run.
    /// </summary>
    [Collection("Database")]
    public class PageTests
    {
        [Fact]
        public void HomeListsInitiativesByNameAndDefaultsTheDates()
        {
            var result = (ViewResult)new HomeController().Index();

            var model = (InitiativeModel)result.Model;
            // The seed inserts Warehouse, Billing, Archive in that order, so the alphabetical
            // result shows the controller sorts by name.
            Assert.Equal(new[] { "Archive", "Billing", "Warehouse" }, model.Initiatives.Select(i => i.Name));
            Assert.Equal(DateTime.Today, result.ViewData["startDate"]);
            // With no dates set, the expected defaults are today and one month after today.
            Assert.Equal(DateTime.Today.AddMonths(1), result.ViewData["endDate"]);
        }

        [Fact]
        public void HomeCarriesTheDatesThatAreSet()
        {
            // Dates are set as properties before Index is called, standing in for bound request
            // values.
            var controller = new HomeController { StartDate = new DateTime(2026, 2, 1), EndDate = new DateTime(2026, 3, 1) };

            var result = (ViewResult)controller.Index();

            Assert.Equal(new DateTime(2026, 2, 1), result.ViewData["startDate"]);
            Assert.Equal(new DateTime(2026, 3, 1), result.ViewData["endDate"]);
        }

        [Fact]
        public void ReportsSplitsInitiativesByEndDate()
        {
            var model = (ReportsModel)((ViewResult)new ReportsController().Index()).Model;

            // Billing ends today and still counts as in progress; only Archive, which ended
            // yesterday, counts as completed.
            Assert.Equal(new[] { "Billing", "Warehouse" }, model.InProgressInitiatives.Select(i => i.Name));
            Assert.Equal(new[] { "Archive" }, model.CompletedInitiatives.Select(i => i.Name));
            Assert.True(model.HasInProgress);
            Assert.True(model.HasCompleted);
        }

        [Fact]
        public void ChartsListsStatusByWeekWithItsValues()
        {
            var model = (ChartsModel)((ViewResult)new ChartsController().Index()).Model;

            // Rows were inserted for the 17th, 3rd and 10th, so 3, 10, 17 shows the model orders
            // by WeekOf.
            Assert.Equal(new[] { 3, 10, 17 }, model.Status.Select(s => s.WeekOf.Day));
            Assert.Equal(new[] { 100m, 130m, 160m }, model.Status.Select(s => s.Cost));
            // The first week was seeded with a NULL closed count, which must come back as null,
            // not 0.
            Assert.Equal(new int?[] { null, 4, 2 }, model.Status.Select(s => s.ClosedDefectCount));
            // Seed writes 3 active defects on every status row.
            Assert.All(model.Status, s => Assert.Equal(3, s.ActiveDefectCount));
        }
    }
}
