/*
 * Adds one event to the schedule database and mirrors it in the in-memory workschedule list. A
 * single SQL batch inserts the row and selects it back by last_insert_rowid(), and each returned
 * row is copied into a schedulerow under two locks, first the database lock and then the list
 * lock. The caller gets the new row id, or -1.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Dapper;

namespace TELRAREX
{
    public partial class work
    {
        public int insertwork(Dictionary<string, object> param)
        {
            try
            {
                // Stays -1 if the SELECT returns no row, so callers cannot tell an empty result
                // from a caught exception.
                int res = -1;
                // Dapper binds each @name to the param dictionary key of the same name, so the
                // caller must supply keys such as organ, depart and event, which differ from the
                // column names. Bracketed columns are quoted identifiers. Both statements run on
                // one connection, which last_insert_rowid() needs to return this insert's id.
                String sql = "INSERT INTO scheduleList ( tittle,organization,[group],device,department,event_date,[session],topic,[level],audience,room,category,presenter,[section],[description],[action],start_time,end_time,repeat)  VALUES(@tittle,@organ,@group,@device,@depart,@event,@session,@topic,@level,@audience,@room,@category,@presenter,@section,@description,@action,@start_time,@end_time,@repeat); SELECT * FROM scheduleList where id = (SELECT last_insert_rowid())";
                // Holding dbLock_schedule keeps concurrent calls from running their batches at the
                // same time.
                lock (dbLock_schedule)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(dbStr_schedule))
                    {
                        // The rows enumerated here are those of the trailing SELECT, so at most
                        // one row is expected, since the lookup is by id.
                        IEnumerable<dynamic> row = conn.Query(sql, param);
                        foreach (var item in row)
                        {
                            int index = (int)item.id;
                            String title = (String)item.tittle;
                            String orga = (String)item.organization;
                            String group = (String)item.group;
                            String device = (String)item.device;
                            String department = (String)item.department;
                            String event_date = (String)item.event_date;
                            String session = (String)item.session;
                            String topic = (String)item.topic;
                            String level = (String)item.level;
                            String audience = (String)item.audience;
                            String room = (String)item.room;
                            String category = (String)item.category;
                            String presenter = (String)item.presenter;
                            String section = (String)item.section;
                            String description = (String)item.description;
                            String action = (String)item.action;
                            // The times are cast straight to DateTime, so stored values must come
                            // back in that type, or the cast throws and the method returns -1.
                            DateTime start_time = (DateTime)item.start_time;
                            DateTime end_time = (DateTime)item.end_time;
                            String repeat = (String)item.repeat;
                            res = index;

                            // 최종 list에 해당 event추가!
                            lock (workschedule)
                                workschedule.Add(new schedulerow() {
                                    id = index,
                                    title = title,
                                    organization = orga,
                                    group = group,
                                    device = device,
                                    department = department,
                                    event_date = event_date,
                                    session = session,
                                    topic = topic,
                                    level = level,
                                    audience = audience,
                                    room = room,
                                    category = category,
                                    presenter = presenter,
                                    section = section,
                                    description = description,
                                    action = action,
                                    start_time = start_time,
                                    end_time = end_time,
                                    repeat = repeat
                                });
                        }
                    }
                }
                // This is the id read from the SELECT.
                return res;
            }
            catch (Exception e)
            {
                // Any failure lands here, including a failed insert, a failed cast or an error
                // from the list add.
                return -1;
            }
        }
    }
}
