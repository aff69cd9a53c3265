// Stand-in for IIS: hosts PosService.Service1 at the address given as the first argument.
using System;
using System.ServiceModel.Web;
using System.Threading;

namespace PosHost
{
    public class Host
    {
        public static void Main(string[] args)
        {
            WebServiceHost host = new WebServiceHost(typeof(PosService.Service1), new Uri(args[0]));
            host.Open();
            Console.WriteLine(args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
