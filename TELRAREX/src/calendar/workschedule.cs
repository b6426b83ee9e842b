/*
 * Decides whether two ranges overlap, each read through dynamic as start and end, either as full
 * date-times or by time of day only, and logs both inputs and the verdict to Trace.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using FontAwesome.Sharp;
using System.Security.Cryptography;
using CsvHelper;
using Vlc.DotNet.Core;
using Newtonsoft.Json;
using Microsoft.Win32.TaskScheduler;
using HtmlAgilityPack;
using Dapper;

namespace calendar
{
    public partial class workschedule : Form
    {
        private bool overlap_DateTime(dynamic target_range, dynamic database_range)
        {
            Trace.WriteLine(string.Format("target_range: {0}", (object)target_range));
            Trace.WriteLine(string.Format("database_range: {0}", (object)database_range));

            // The comparisons are strict, so ranges that only touch do not overlap: 09:00–10:00
            // against 10:00–11:00 tests 10:00 < 10:00, which is false.
            if (target_range.start < database_range.end
                && target_range.end > database_range.start)
            {
                Trace.WriteLine("[DateTime重疊]");
                return true;
            }

            Trace.WriteLine("[DateTime沒重疊]");
            return false;
        }

        private bool overlap_TimeSpan(dynamic target_range, dynamic database_range)
        {
            Trace.WriteLine(string.Format("target_range: {0}", (object)target_range));
            Trace.WriteLine(string.Format("database_range: {0}", (object)database_range));

            // Dates are dropped here, so Monday 09:00–10:00 and Friday 09:30–11:00 count as
            // overlapping.
            TimeSpan a = target_range.start.TimeOfDay;
            TimeSpan b = target_range.end.TimeOfDay;
            TimeSpan c = database_range.start.TimeOfDay;
            TimeSpan d = database_range.end.TimeOfDay;

            if (a < d
                && b > c)
            {
                Trace.WriteLine("[TimeSpan重疊]");
                return true;
            }

            Trace.WriteLine("[TimeSpan沒重疊]");
            return false;
        }
    }
}
