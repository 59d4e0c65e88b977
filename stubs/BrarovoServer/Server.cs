/*
 * Stands in for the product's server: listens on 127.0.0.1, hands each call to the service class named
 * in its URL and answers with the result or the fault (protocol: see Program.cs).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Brarovo.Framework.Common.XmlSerialization;

namespace BrarovoServer
{
    /// <summary>
    /// Marks a class of Services/ as the service of the given name (the name that the clients'
    /// RemoteMethodCaller gives); it is made with the EntityStore as its one argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public ServiceAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public sealed class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly EntityStore store;
        private readonly Dictionary<string, object> services;

        public Server(EntityStore store, int port)
        {
            this.store = store;
            services = typeof(Server).Assembly.GetTypes()
                .Where(type => type.IsDefined(typeof(ServiceAttribute), false))
                .ToDictionary(type => ((ServiceAttribute)type.GetCustomAttributes(typeof(ServiceAttribute), false)[0]).Name,
                    type => Activator.CreateInstance(type, store));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement answer;
            try
            {
                answer = Dispatch(context.Request.Url.AbsolutePath, XElement.Load(context.Request.InputStream));
            }
            catch (Exception ex)
            {
                var error = ex is TargetInvocationException ? ex.InnerException : ex;
                Console.WriteLine("  fault: " + error.GetType().Name + ": " + error.Message);
                answer = new XElement("fault", new XAttribute("type", error.GetType().Name), error.Message);
            }
            var body = Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private XElement Dispatch(string path, XElement call)
        {
            var names = path.Trim('/').Split('/');
            object service;
            if (names.Length != 2 || !services.TryGetValue(names[0], out service))
            {
                throw new MissingMemberException("No service at " + path);
            }
            var method = service.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => string.Equals(m.Name, names[1], StringComparison.OrdinalIgnoreCase));
            if (method == null)
            {
                throw new MissingMethodException(names[0], names[1]);
            }
            lock (store)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + names[0] + "." + names[1]);
                var args = method.GetParameters().Select(p => Serializer.FromXml(call.Element(p.Name), p.ParameterType)).ToArray();
                return Serializer.ToXml("result", method.Invoke(service, args));
            }
        }
    }
}
