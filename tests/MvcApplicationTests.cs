/*
 * Checks the route table and global filters registered by MvcApplication. It runs without a web
 * server by handing routing a minimal fake HttpContextBase whose request supplies only a path.
 * Context and Request override just the members that route matching reads.
 */
namespace TelerikMvcPrototype.Tests
{
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;
    using Xunit;

    public class MvcApplicationTests
    {
        [Fact]
        public void RoutesMapPagesAndIgnoreAxd()
        {
            // Off, the check for existing files starts Mono's web configuration, which hides App.config.
            var routes = new RouteCollection { RouteExistingFiles = true };
            MvcApplication.RegisterRoutes(routes);

            // "~/" matching Home/Index shows the default route fills in both controller and
            // action.
            var home = routes.GetRouteData(new Context("~/"));
            Assert.Equal("Home/Index", home.Values["controller"] + "/" + home.Values["action"]);
            var reports = routes.GetRouteData(new Context("~/Reports"));
            Assert.Equal("Reports/Index", reports.Values["controller"] + "/" + reports.Values["action"]);
            // An .axd path is matched by an ignore route, whose handler is StopRoutingHandler, so
            // no controller is reached.
            Assert.IsType<StopRoutingHandler>(routes.GetRouteData(new Context("~/WebResource.axd")).RouteHandler);
        }

        [Fact]
        public void FiltersHandleErrors()
        {
            var filters = new GlobalFilterCollection();
            MvcApplication.RegisterGlobalFilters(filters);

            // Single also asserts that exactly one global filter was registered.
            Assert.IsType<HandleErrorAttribute>(filters.Single().Instance);
        }

        /// <summary>
        /// Only Request is overridden; any other HttpContextBase member that routing touched would
        /// throw NotImplementedException from the base class.
        /// </summary>
        private class Context : HttpContextBase
        {
            private readonly HttpRequestBase _request;

            public Context(string path)
            {
                _request = new Request(path);
            }

            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        /// <summary>
        /// Route matching reads the app-relative path plus PathInfo, so these two overrides are all
        /// a GetRouteData call needs here.
        /// </summary>
        private class Request : HttpRequestBase
        {
            private readonly string _path;

            public Request(string path)
            {
                _path = path;
            }

            public override string AppRelativeCurrentExecutionFilePath
            {
                get { return _path; }
            }

            public override string PathInfo
            {
                // Empty PathInfo makes the whole path be matched as the file path.
                get { return ""; }
            }
        }
    }
}
