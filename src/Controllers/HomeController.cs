/*
 * Serves the default page: Index renders an InitiativeModel, created on first read of Model unless
 * one was assigned, and hands the view a start and end date through ViewData.
 */
using System;
using System.Web.Mvc;
using TelerikMvcPrototype.Models;

namespace TelerikMvcPrototype.Controllers
{
    public class HomeController : Controller
    {
        private InitiativeModel _model;
        public DateTime? EndDate { get; set; }
        public DateTime? StartDate { get; set; }

        public InitiativeModel Model
        {
            get
            {
                if (_model == null)
                {
                    _model = new InitiativeModel();
                }
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        public ActionResult Index()
        {
            // Unset dates fall back to today through the same day next month.
            ViewData["startDate"] = StartDate ?? DateTime.Today;
            ViewData["endDate"] = EndDate ?? DateTime.Today.AddMonths(1);

            return View(Model);
        }
    }
}
