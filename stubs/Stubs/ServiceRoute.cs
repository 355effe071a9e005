// Stand-in for WCF's ServiceRoute, which Mono lacks: it opens the service host that the factory makes for the
// service type at the appSetting "ServiceBaseAddress" plus the route prefix; the host listens by itself.
using System;
using System.Configuration;
using System.Reflection;
using System.ServiceModel;
using System.Web;
using System.Web.Routing;

namespace System.ServiceModel.Activation
{
    public class ServiceRoute : RouteBase
    {
        private readonly ServiceHost _serviceHost;

        public ServiceRoute(string routePrefix, ServiceHostFactoryBase serviceHostFactory, Type serviceType)
        {
            Uri address = new Uri(ConfigurationManager.AppSettings["ServiceBaseAddress"] + routePrefix);
            MethodInfo createServiceHost = serviceHostFactory.GetType().GetMethod("CreateServiceHost",
                BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Type), typeof(Uri[]) }, null);
            _serviceHost = (ServiceHost)createServiceHost.Invoke(serviceHostFactory, new object[] { serviceType, new Uri[] { address } });
            _serviceHost.Open();
        }

        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            return null;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }
    }
}
