// Stand-in for the web server (IIS): it starts the ASP.NET application whose bin folder holds this program,
// through Mono's ASP.NET runtime, which reads Web.config, compiles Global.asax and calls Application_Start.
using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebServer
{
    public class Program : MarshalByRefObject
    {
        /// <summary>
        /// Runs inside the application's domain: the first request starts the application
        /// </summary>
        public void Start()
        {
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("", "", TextWriter.Null));
        }

        public static void Main(string[] args)
        {
            string webRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            Program host = (Program)ApplicationHost.CreateApplicationHost(typeof(Program), "/", webRoot);
            host.Start();
            Console.WriteLine("Started " + webRoot + "; press Enter or Ctrl+C to stop.");

            if (Console.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
