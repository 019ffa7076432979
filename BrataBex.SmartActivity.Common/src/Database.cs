using BrataBex.SmartActivity.Models;
using LiteDB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BrataBex.SmartActivity.Common
{
    /// <summary>
    /// The local database in the program's folder (LiteDB): bookings that timeCard 10 did not take
    /// yet, and the last heartbeat of each user. The file is opened for each call only, so that
    /// other processes of this program reach it too.
    /// </summary>
    public class Database
    {
        // LiteDB's shared mapper is not safe while two threads first use a type: one call at a time.
        private static readonly object s_lock = new object();

        public class Activity
        {
            public int Id { get; set; }

            public string UserDeviceKey { get; set; }

            public string UserSID { get; set; }

            public string UserName { get; set; }

            public string WorkstationName { get; set; }

            public ActivityType ActivityType { get; set; }

            public DateTime ActivityTime { get; set; }
        }

        public class HeartBeat
        {
            [BsonId]
            public string UserSID { get; set; }

            public DateTime TimestampUTC { get; set; }
        }

        public string DatabaseFilePath
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmartActivity.db");
            }
        }

        private LiteDatabase Open()
        {
            return new LiteDatabase($"Filename={DatabaseFilePath};Connection=shared");
        }

        public void AddActivity(Activity activity)
        {
            lock (s_lock)
            using (var db = Open())
            {
                db.GetCollection<Activity>("queue").Insert(activity);
            }
        }

        /// <summary>
        /// The queued bookings, oldest first.
        /// </summary>
        public List<Activity> GetQueue()
        {
            lock (s_lock)
            using (var db = Open())
            {
                return db.GetCollection<Activity>("queue").FindAll().OrderBy(a => a.Id).ToList();
            }
        }

        public void DeleteActivity(int id)
        {
            lock (s_lock)
            using (var db = Open())
            {
                db.GetCollection<Activity>("queue").Delete(id);
            }
        }

        public void SaveHeartbeat(string userSid)
        {
            lock (s_lock)
            using (var db = Open())
            {
                db.GetCollection<HeartBeat>("heartbeats").Upsert(new HeartBeat { UserSID = userSid, TimestampUTC = DateTime.UtcNow });
            }
        }

        public IEnumerable<HeartBeat> GetLastHeartbeat()
        {
            lock (s_lock)
            using (var db = Open())
            {
                return db.GetCollection<HeartBeat>("heartbeats").FindAll()
                    .Select(h => new HeartBeat { UserSID = h.UserSID, TimestampUTC = h.TimestampUTC.ToUniversalTime() })
                    .ToList();
            }
        }
    }
}
