/*
 * Saves an edited schedule entry to the SQLite scheduleList table and mirrors it into the
 * in-memory workschedule list. updatework runs an UPDATE and a SELECT in one Dapper call while
 * holding dbLock_schedule. For the row read back, it replaces the cached schedulerow with the same
 * id by one built from the stored values. It returns that id, or -1 when no row came back or any
 * step threw.
 */
using Dapper;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static System.ComponentModel.Design.ObjectSelectorEditor;

namespace TELRAREX
{
    public partial class work
    {
        public int updatework(Dictionary<string, Object> param, int updateid)
        {
            try
            {
                // Stays -1 when the SELECT yields no row, for example when no row has the id given
                // in @updateid.
                int status = -1;
                // The SELECT finds the row by id as well as times, group and device, so it returns
                // at most one row. param must supply every @name, including @updateid;
                // the updateid argument only drives the list lookup.
                string script = "UPDATE scheduleList SET tittle=@tittle,organization=@organ,'group'=@group,device=@device,department=@depart,event_date=@event,[session]=@session,topic=@topic,[level]=@level,audience=@audience,room=@room,category=@category,presenter=@presenter,[section]=@section,'description'=@description,[action]=@action,start_time=@start_time,end_time=@end_time,repeat=@repeat ,step=@step where id=@updateid;SELECT * FROM scheduleList where id=@updateid and start_time=@start_time and end_time=@end_time and [group]=@group and device=@device";

                // The database write and the list change both happen inside this lock, so other
                // code taking dbLock_schedule sees them together.
                lock (dbLock_schedule)
                {
                    using (var conn = new System.Data.SQLite.SQLiteConnection(dbStr_schedule))
                    {
                        // The UPDATE returns no columns, so the rows enumerated here come from the
                        // SELECT.
                        var row = conn.Query(script, param);
                        foreach (var item in row)
                        {
                            // These casts unbox the dynamic values directly, so each column must
                            // come back as exactly that type; any mismatch throws and the method
                            // returns -1, though the UPDATE has already run.
                            int id = (int)item.id;
                            string title = (string)item.tittle;
                            string organization = (string)item.organization;
                            string group = (string)item.group;
                            string device = (string)item.device;
                            string department = (string)item.department;
                            string event_date = (string)item.event_date;
                            string session = (string)item.session;
                            string topic = (string)item.topic;
                            string level = (string)item.level;
                            string audience = (string)item.audience;
                            string room = (string)item.room;
                            string category = (string)item.category;
                            string presenter = (string)item.presenter;
                            string section = (string)item.section;
                            string descrip = (string)item.description;
                            string action = (string)item.action;
                            // start_time and end_time must be read back as DateTime values, not
                            // text, or this cast throws.
                            DateTime start_time = (DateTime)item.start_time;
                            DateTime end_time = (DateTime)item.end_time;
                            string repeat = (string)item.repeat;
                            int step = (int)item.step;

                            // The cache is searched by the updateid argument, not the id read
                            // back; if no cached entry has that id, indexing [0] throws and the
                            // method returns -1.
                            var scheduleArr = workschedule.Where(x => x.id == updateid).ToList();
                            schedulerow rowObject = scheduleArr[0];
                            status = id;
                            // Only the first match is removed, and the new entry is appended, so
                            // the edited entry moves to the end of workschedule.
                            workschedule.Remove(rowObject);
                            workschedule.Add(new schedulerow
                            {
                                id = id,
                                title = title,
                                organization = organization,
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
                                description = descrip,
                                action = action,
                                start_time = start_time,
                                end_time = end_time,
                                repeat = repeat,
                                step = step
                            });
                        }
                    }
                }
                return status;
            }
            catch (Exception err)
            {
                // Every failure, including a connection or cast error, gives the same -1 as
                // finding no row.
                return -1;
            }
        }
    }
}
