/*
 * Stands in for the product's server, which is not in the project: a console program that answers the
 * service transport (Brarovo.Data.RemoteMethodCaller) on http://127.0.0.1:{Port}/, Port from App.config.
 * It keeps its entities in memory (EntityStore), seeded from Seed.txt beside the program.
 *
 * Wire protocol, XML over HTTP POST:
 *   POST /{service}/{method}, body <call> one element per argument, named as the client's AddArg names it </call>
 *   answer <result>the return value</result>, or <fault type="exception type">message</fault>
 *   Values as Brarovo.Framework.Common.XmlSerialization.Serializer writes them.
 * Each service is one class in Services/ marked [Service("name")], found by reflection; its public methods
 * answer the remote methods of the same name (the first letter's case aside), their parameters read by name.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using Brarovo.Data;

namespace BrarovoServer
{
    internal static class Program
    {
        private static void Main()
        {
            DeliveryEntitiesRegistry.RegisterClasses();
            var store = new EntityStore();
            store.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed.txt"));
            var port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            using (var server = new Server(store, port))
            {
                server.Start();
                Console.WriteLine("Brarovo server stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
