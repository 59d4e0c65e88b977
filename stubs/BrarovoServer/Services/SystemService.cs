/*
 * Stands in for the server's "system" service (client: Brarovo.Data's SystemService): the log of system
 * events, which the other services of this stand-in write to (Log).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("system")]
    public class SystemService
    {
        private readonly EntityStore store;

        public SystemService(EntityStore store)
        {
            this.store = store;
        }

        internal static void Log(EntityStore store, SystemEventType type, string description)
        {
            lock (store)
            {
                store.Save(new SystemEvent(Guid.NewGuid(), DateTime.Now, type, description));
            }
        }

        public List<SystemEvent> GetSystemEvents(DateTime from, DateTime to)
        {
            return store.All<SystemEvent>()
                .Where(e => e.DateTimeServer >= from && e.DateTimeServer <= to)
                .OrderBy(e => e.DateTimeServer)
                .ToList();
        }
    }
}
