// Stand-in for the online store (the SOAP web service ELTADORWebStoreService.asmx, its billing,
// sign-in and download server), which this machine cannot reach. It self-hosts the service's SOAP
// endpoint with WCF and serves the download files from the folder "files" beside it over HTTP.
//
//   mono StoreService.exe [serviceUrl [filesUrl]]
//
// The addresses come from the command line, else from ServiceUrl and FilesUrl in StoreService.exe.config,
// else http://127.0.0.1:8731/ELTADORWebStoreService.asmx and http://127.0.0.1:8732/files/.
// Every card is declined; only a test that hosts the stand-in in its own process (Program.Start) can
// approve a card, through StoreService.ApproveCard.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;

namespace ELTADOR.Stubs.StoreService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string serviceUrl = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ServiceUrl"] ?? "http://127.0.0.1:8731/ELTADORWebStoreService.asmx";
            string filesUrl = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["FilesUrl"] ?? "http://127.0.0.1:8732/files/";
            Start(serviceUrl, filesUrl);
            Console.WriteLine("Store stand-in ready: service {0}, files {1}", serviceUrl, filesUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Opens the SOAP endpoint and the file server, with the data beside this assembly.</summary>
        public static StoreService Start(string serviceUrl, string filesUrl)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);

            StoreService service = new StoreService(folder, new Uri(filesUrl));
            ServiceHost host = new ServiceHost(service, new Uri(serviceUrl));
            // Both contracts share one address, so they must share one binding instance.
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 64 * 1024 * 1024 };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            host.AddServiceEndpoint(typeof(IStoreService), binding, string.Empty);
            host.AddServiceEndpoint(typeof(IUpdaterService), binding, string.Empty);
            host.Open();

            new FileServer(Path.Combine(folder, "files"), filesUrl).Start();
            return service;
        }
    }

    /// <summary>Serves the download files.</summary>
    internal class FileServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _root;
        private readonly string _filesPath;

        public FileServer(string root, string filesUrl)
        {
            _root = Path.GetFullPath(root);
            _filesPath = new Uri(filesUrl).AbsolutePath;
            _listener.Prefixes.Add(filesUrl);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                string file = Path.GetFullPath(Path.Combine(_root, path.Substring(Math.Min(path.Length, _filesPath.Length))));
                if (!path.StartsWith(_filesPath) || !file.StartsWith(_root) || !File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }

                // Ranges are not served, so a resumed download starts again.
                response.AddHeader("Accept-Ranges", "none");
                using (FileStream stream = File.OpenRead(file))
                {
                    response.ContentLength64 = stream.Length;
                    stream.CopyTo(response.OutputStream);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }
    }
}
