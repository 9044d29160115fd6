/*
 * Starts the back end as a self-hosted OWIN web server. It reads the listen address and data file
 * name from app settings, loads the CMS site from that file beside the executable, and registers
 * Web API for that site. It then blocks the main thread forever, so the host stops only when the
 * process ends.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Web.Http;
using Microsoft.Owin.Hosting;
using Owin;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Services;

namespace PELSALIA.Framework
{
    public static class Program
    {
        public static void Main()
        {
            var url = ConfigurationManager.AppSettings["ListenUrl"];
            var site = CmsSite.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFile"]));
            using (WebApp.Start(url, app =>
            {
                var config = new HttpConfiguration();
                WebApiConfig.Register(config, site);
                app.UseWebApi(config);
            }))
            {
                Console.WriteLine("Back end listening at " + url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
