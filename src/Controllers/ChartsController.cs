/*
 * An MVC controller that renders the Index view with a ChartsModel, which is created lazily on
 * first read unless one was assigned beforehand.
 */
using System;
using System.Web;
using System.Web.Mvc;
using TelerikMvcPrototype.Models;

namespace TelerikMvcPrototype.Controllers
{
    public class ChartsController : Controller
    {        
        private ChartsModel _model;
        public ChartsModel Model
        {
            get
            {
                if (_model == null)
                {
                    _model = new ChartsModel();
                }
                return _model;
            }
            // Assigning null here makes the next read build a fresh ChartsModel.
            set { _model = value; }
        }
        public ActionResult Index()
        {
            return View(Model);
        }
    }

}
