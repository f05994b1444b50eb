/*
 * Renders the reports page with a ReportsModel, created on first read of Model unless one was
 * assigned beforehand.
 */
using System.Web.Mvc;
using TelerikMvcPrototype.Models;

namespace TelerikMvcPrototype.Controllers
{
    public class ReportsController : Controller
    {
        private ReportsModel _model;
        public ReportsModel Model
        {
            get
            {
                if (_model == null)
                {
                    _model = new ReportsModel();
                }
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        /// <summary>
        /// Reading Model here runs the database loading done in the model constructors.
        /// </summary>
        public ActionResult Index()
        {
            return View(Model);
        }
    }
}
