/*
 * Resets the schedule by deleting every row from the custom and scheduleList tables, then emptying
 * the in-memory workschedule collection.
 */
using System.Linq;
using Dapper;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace TELRAREX
{
    public partial class work
    {
        public void resetwork()
        {//重置計劃
            //刪除自定義控制項
            string sql_table_custom = @"delete from  custom where 1=1; " +
                                      "delete  from scheduleList where 1=1;";


            // Both the table wipe and the collection clear happen under dbLock_schedule, so code
            // locking it sees neither half done.
            lock (dbLock_schedule)
                using (SQLiteConnection connection = new SQLiteConnection(dbStr_schedule))
                {
                    connection.Query(sql_table_custom);
                    workschedule.Clear();
                }

        }

    }

}
