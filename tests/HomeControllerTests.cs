namespace TelerikMvcPrototype.Tests
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using TelerikMvcPrototype.Controllers;
    using TelerikMvcPrototype.Models;
    using Xunit;

    [Collection("Database")]
    public class HomeControllerTests
    {
        [Fact]
        public void IndexListsInitiativesByNameAndDefaultsTheDates()
        {
            var result = (ViewResult)new HomeController().Index();

            var model = (InitiativeModel)result.Model;
            Assert.Equal(new[] { "Billing", "Warehouse" }, model.Initiatives.Select(i => i.Name));
            Assert.Equal(DateTime.Today, result.ViewData["startDate"]);
            Assert.Equal(DateTime.Today.AddMonths(1), result.ViewData["endDate"]);
        }
    }
}
