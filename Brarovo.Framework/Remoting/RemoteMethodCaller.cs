/*
 * The client side of the service transport: calls one method of one service on the product's server.
 *
 * Wire protocol, XML over HTTP POST (stubs/BrarovoServer answers it):
 *   request:  POST {ServerAddress}{service}/{method}     e.g. http://127.0.0.1:8085/deliveryOrders/saveDeliveryOrder
 *             body <call> with one element per argument, named as AddArg names it </call>
 *   answer:   200, body <result>the return value</result> (no value for a void method),
 *             or 200, body <fault type="the server's exception type">message</fault>
 *   Each argument and the result are written by Serializer (Brarovo.Framework.Common.XmlSerialization,
 *   see its header); the server reads each argument as its method declares it, the client the result as T.
 * A fault reaches the caller as ServerFault (a BrarovoException); a server that is down, does not answer in
 * time or answers otherwise as BrarovoServiceConnectionException, whose inner exception is the WebException.
 * The server's address comes from the setting "BrarovoServerAddress" in the appSettings of the program's
 * config file, or from ServerAddress.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;

namespace Brarovo.Data
{
    public sealed class RemoteMethodCaller
    {
        private readonly string serviceName;
        private readonly string methodName;
        private readonly List<string> argNames = new List<string>();

        static RemoteMethodCaller()
        {
            ServerAddress = ConfigurationManager.AppSettings["BrarovoServerAddress"];
        }

        public RemoteMethodCaller(string serviceName, string methodName)
        {
            this.serviceName = serviceName;
            this.methodName = methodName;
        }

        /// <summary>
        /// The server's address, ending in '/'.
        /// </summary>
        public static string ServerAddress { get; set; }

        public void AddArg(string name, Type type)
        {
            argNames.Add(name);
        }

        public IServiceMethodCall<T> CreateCall<T>(params object[] args)
        {
            return new ServiceMethodCall<T>(this, args);
        }

        public void CallAsync<T>(object[] args, Action<T> resultHandler, AsyncErrorHandler errorHandler, IDeserializationContext context)
        {
            CreateCall<T>(args).CallAsync(resultHandler, errorHandler);
        }

        public void CallAsync(object[] args, Action resultHandler, AsyncErrorHandler errorHandler, IDeserializationContext context)
        {
            CallAsync<object>(args, resultHandler == null ? null : new Action<object>(result => resultHandler()), errorHandler, context);
        }

        public Task<T> Call<T>(object[] args, object asyncState, TimeSpan? requestTimeout)
        {
            var source = new TaskCompletionSource<T>(asyncState);
            Task.Run(() =>
            {
                try
                {
                    source.SetResult((T)Invoke(args, typeof(T), requestTimeout));
                }
                catch (Exception ex)
                {
                    source.SetException(ex);
                }
            });
            return source.Task;
        }

        private object Invoke(object[] args, Type resultType, TimeSpan? requestTimeout)
        {
            var call = new XElement("call");
            for (var i = 0; i < argNames.Count; i++)
            {
                call.Add(Serializer.ToXml(argNames[i], args[i]));
            }
            XElement answer;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(ServerAddress + serviceName + "/" + methodName);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                if (requestTimeout.HasValue)
                {
                    request.Timeout = (int)requestTimeout.Value.TotalMilliseconds;
                }
                var body = Encoding.UTF8.GetBytes(call.ToString(SaveOptions.DisableFormatting));
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    answer = XElement.Load(stream);
                }
            }
            catch (WebException ex)
            {
                throw new BrarovoServiceConnectionException("The call " + serviceName + "." + methodName + " did not reach the server: " + ex.Message, ex);
            }
            if (answer.Name == "fault")
            {
                throw new ServerFault((string)answer.Attribute("type"), answer.Value);
            }
            return Serializer.FromXml(answer, resultType);
        }

        private sealed class ServiceMethodCall<T> : IServiceMethodCall<T>
        {
            private readonly RemoteMethodCaller caller;
            private readonly object[] args;

            public ServiceMethodCall(RemoteMethodCaller caller, object[] args)
            {
                this.caller = caller;
                this.args = args;
            }

            public T CallSync()
            {
                return (T)caller.Invoke(args, typeof(T), null);
            }

            public void CallAsync(Action<T> resultHandler, AsyncErrorHandler errorHandler)
            {
                var context = SynchronizationContext.Current;
                Task.Run(() =>
                {
                    Action done;
                    try
                    {
                        var result = CallSync();
                        done = () =>
                        {
                            if (resultHandler != null)
                                resultHandler(result);
                            if (errorHandler != null)
                                errorHandler(false, null);
                        };
                    }
                    catch (Exception ex)
                    {
                        done = () =>
                        {
                            if (errorHandler != null)
                                errorHandler(true, ex);
                        };
                    }
                    if (context != null)
                        context.Post(state => done(), null);
                    else
                        done();
                });
            }
        }
    }
}
