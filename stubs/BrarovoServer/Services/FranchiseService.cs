/*
 * Stands in for the server's "franchise" service (client: Brarovo.Data's FranchiseService): connection
 * groups kept in the store, and ping messages. There are no other franchise offices here: a ping is
 * recorded as sent and no answer comes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace BrarovoServer.Services
{
    [Service("franchise")]
    public class FranchiseService
    {
        private readonly EntityStore store;

        public FranchiseService(EntityStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Saves the group's name and departments; whether it is outer, deleted or represented by suppliers
        /// stays as the server holds it.
        /// </summary>
        public ConnectionGroup CreateOrUpdateConnectionGroup(ByValue<ConnectionGroup> connectionGroup)
        {
            var group = connectionGroup.Value;
            if (string.IsNullOrWhiteSpace(group.Name) || group.Departments.Count == 0)
                throw new ArgumentException("A connection group needs a name and at least one department");
            var stored = store.Get<ConnectionGroup>(group.Id) ?? group;
            if (stored.Outer)
                throw new InvalidOperationException("An outer connection group is not edited here");
            stored.Name = group.Name;
            stored.Departments = new HashSet<DepartmentEntity>(group.Departments.Select(d => store.Get<DepartmentEntity>(d.Id)));
            store.Save(stored);
            SystemService.Log(store, SystemEventType.FRANCHISE_CHANGED, "Connection group " + stored.Name + " saved");
            return stored;
        }

        public void DeleteOrRestoreConnectionGroup(Guid connectionGroupId, bool delete)
        {
            var group = store.Get<ConnectionGroup>(connectionGroupId);
            group.Deleted = delete;
            store.Save(group);
            SystemService.Log(store, SystemEventType.FRANCHISE_CHANGED, "Connection group " + group.Name + (delete ? " deleted" : " restored"));
        }

        public void Ping(Guid connectionGroupId)
        {
            var group = store.Get<ConnectionGroup>(connectionGroupId);
            if (group.Deleted || group.Outer)
                throw new InvalidOperationException("Connection group " + group.Name + " is not pinged from here");
            store.Save(new PingMessageRecord(Guid.NewGuid(), null, DateTime.Now, store.Setting("officeName"), group.Name, "Ping"));
        }

        public List<PingMessageRecord> GetPingMessages(DateTime from, DateTime to)
        {
            var messages = store.All<PingMessageRecord>().ToList();
            var roots = messages.Where(m => m.ParentId == null && m.Date >= from && m.Date <= to.Date.AddDays(1)).ToList();
            return roots.Concat(messages.Where(m => roots.Any(r => r.Id == m.ParentId))).OrderBy(m => m.Date).ToList();
        }

        public bool IsFranchiseEnabled()
        {
            return store.Setting("franchiseEnabled") == "true";
        }
    }
}
