/*
 * Saves, deletes and reads rows of a SQLite "custom" table keyed by id, each holding rule, unstop,
 * looptime and mode. Every method opens a fresh connection to dbStr_schedule while holding
 * dbLock_schedule, so these calls run one at a time with any other code that takes that lock.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Dapper;

namespace TELRAREX
{
    public partial class work
    {
        public void customwork(Dictionary<String, Object> param )
        {
             
          
            // A row that clashes on a unique or primary key is replaced instead of raising an
            // error, and param must supply all five named values.
            string sql = "INSERT OR REPLACE INTO custom " +
         " (id,rule,unstop,looptime,mode)" +
         "VALUES( @id,@rule, @unstop,@looptime, @mode) ";

            Dictionary<String, Object> para = new Dictionary<string, object>();
            lock (dbLock_schedule)
            {
                using (SQLiteConnection cn = new SQLiteConnection(dbStr_schedule))
                {
               
                    cn.Query(sql, param);
                   
                }
            }
        }

        public void deletecustom(string id)
        {
            // Any exception from the delete is caught and dropped, so callers cannot tell a
            // failure from success.
            try
            {
                string  sql = "DELETE FROM  custom WHERE id = @id";
                lock (dbLock_schedule)
                {
                    using (SQLiteConnection cn = new SQLiteConnection(dbStr_schedule))
                    {

                        cn.Query(sql, new { id });

                    }
                }
            }
            catch {
            }
        }
          public Dictionary<string, Object> selcustomwork(string id)
        {          
            string sql = "select * from custom where id = @id";
            // Returned empty when no row matches the id.
            Dictionary<string, Object> para = new Dictionary<string, Object>();
            lock (dbLock_schedule)
            {
                using (SQLiteConnection cn = new SQLiteConnection(dbStr_schedule))
                {

                    var i = cn.Query(sql, new { id });
                   
                    // Values are formatted as strings, so numbers come back as text and a null
                    // column becomes an empty string; if several rows match, the last one read is
                    // kept.
                    foreach (var item in i)
                    {
                        Dictionary<string, object> p = new Dictionary<string, object>();
                        p.Add("id", string.Format("{0}", item.id));
                        p.Add("rule", string.Format("{0}", item.rule));
                        p.Add("unstop", string.Format("{0}", item.unstop));
                        p.Add("looptime", string.Format("{0}", item.looptime));
                        p.Add("mode", string.Format("{0}", item.mode));
                       
                        para = p;

                    }

                }
            }
            return para;
        }

    }
}
