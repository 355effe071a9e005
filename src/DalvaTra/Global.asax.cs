/*
 * At application startup, maps the API route prefix to the API service through
 * WebServiceHostFactory, so its URI templates are served under API/.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Web.Routing;
using DalvaTra.WebService;

namespace DalvaTra
{
    public class Global : System.Web.HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            RegisterRoutes();
        }

        void RegisterRoutes()
        {
            RouteTable.Routes.Add(new ServiceRoute("API", new WebServiceHostFactory(), typeof(API)));
        }
    }
}
