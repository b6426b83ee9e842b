/*
 * Loads the device list's page-size choices from the INI file, writing the default "10,25,50" when
 * the file or key is missing, then fills the maxRowForPage drop-down and selects the first choice.
 */
using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        private void initialSearchDevice()
        {
            string setRowCountPerPage = "10,25,50";
            string[] getRowCountPerPage;

            if (System.IO.File.Exists(iniFilePath))
            {
                iniManager = new IniManager(iniFilePath);
                // A value of "-1" here means the key is absent, so the defaults are stored and
                // used.
                getRowCountPerPage = iniManager.ReadIniFile("deviceListForm", "maxRowForPage", "-1").Split(',');

                if (getRowCountPerPage[0] == "-1") 
                {
                    iniManager.WriteIniFile("deviceListForm", "maxRowForPage", setRowCountPerPage);
                    getRowCountPerPage = setRowCountPerPage.Split(',');
                }

            }
            else
            {
                // File.Create returns an open stream, and disposing it releases the file before
                // writing.
                File.Create(iniFilePath).Dispose();
                iniManager = new IniManager(iniFilePath);
                iniManager.WriteIniFile("deviceListForm", "maxRowForPage", setRowCountPerPage);
                getRowCountPerPage = setRowCountPerPage.Split(',');
            }

            maxRowForPage.Items.Clear();
            maxRowForPage.Items.AddRange(getRowCountPerPage);
            // With the defaults, this selects 10.
            maxRowForPage.SelectedIndex = 0;
        }
    }
}
