/*
 * Stand-in for the web services that the program calls, which can't be had here. One process on
 * 127.0.0.1: the WCF services (IPackage, IVersionUpgrade) on port 2741 (STUB_PORT), and on the next port the ASMX
 * PackageService (SOAP 1.1, one handler per SOAPAction) and the files that packages, tools and
 * drivers point at (GET /files/PATH, read from the data folder). Its data is the folder given as the
 * first argument (default: data/ beside the exe); what clients send is kept under its received/.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace StubServer
{
    public static class Program
    {
        public static string DataDir;
        public const string Host = "127.0.0.1";
        /// <summary>WCF port (STUB_PORT, default 2741); the ASMX and file port is the next one.</summary>
        public static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("STUB_PORT") ?? "2741");

        /// <summary>ASMX operations by name: each takes the request's wrapper element and returns the result (or null).</summary>
        public static readonly Dictionary<string, Func<XmlElement, object>> SoapOperations = new Dictionary<string, Func<XmlElement, object>>();

        /// <summary>WCF services: their implementation type and the address path under port 2741.</summary>
        public static readonly List<KeyValuePair<Type, KeyValuePair<Type, string>>> WcfServices = new List<KeyValuePair<Type, KeyValuePair<Type, string>>>();

        public static void Main(string[] args)
        {
            DataDir = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            Directory.CreateDirectory(Path.Combine(DataDir, "received"));
            Services.Register();
            foreach (var service in WcfServices)
            {
                ServiceHost host = new ServiceHost(service.Key);
                host.AddServiceEndpoint(service.Value.Key, new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, new Uri("http://" + Host + ":" + Port + "/" + service.Value.Value));
                host.Open();
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + Host + ":" + (Port + 1) + "/");
            listener.Start();
            Console.WriteLine("stub server ready on " + Host + ":" + Port + " and :" + (Port + 1) + ", data " + DataDir);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/files/"))
                {
                    string file = Path.Combine(DataDir, "files", Uri.UnescapeDataString(path.Substring(7)));
                    if (!File.Exists(file) || !Path.GetFullPath(file).StartsWith(DataDir))
                    {
                        context.Response.StatusCode = 404;
                    }
                    else
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                }
                else if (context.Request.HttpMethod == "POST")
                {
                    Soap(context);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }

        private static void Soap(HttpListenerContext context)
        {
            string action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string name = action.Substring(action.LastIndexOf('/') + 1);
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement wrapper = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            Func<XmlElement, object> operation;
            if (!SoapOperations.TryGetValue(name, out operation))
            {
                context.Response.StatusCode = 404;
                return;
            }
            object result = operation(wrapper);
            StringWriter body = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement(name + "Response", "http://tempuri.org/");
                if (result != null)
                {
                    XmlSerializer serializer = new XmlSerializer(result.GetType(), new XmlRootAttribute(name + "Result") { Namespace = "http://tempuri.org/" });
                    XmlSerializerNamespaces none = new XmlSerializerNamespaces();
                    none.Add(string.Empty, "http://tempuri.org/");
                    serializer.Serialize(writer, result, none);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body.ToString());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads a parameter of a SOAP request (the wrapper's child of that name) as type T.</summary>
        public static T Parameter<T>(XmlElement wrapper, string name)
        {
            foreach (XmlNode node in wrapper.ChildNodes)
            {
                if (node.LocalName == name)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(name) { Namespace = "http://tempuri.org/" });
                    return (T)serializer.Deserialize(new XmlNodeReader(node));
                }
            }
            return default(T);
        }

        /// <summary>Keeps what a client sent, as XML, under received/NAME-TICKS.xml.</summary>
        public static void Keep(string name, object sent)
        {
            string file = Path.Combine(DataDir, "received", name + "-" + DateTime.Now.Ticks + ".xml");
            using (StreamWriter writer = new StreamWriter(file))
                new XmlSerializer(sent.GetType()).Serialize(writer, sent);
        }
    }
}
