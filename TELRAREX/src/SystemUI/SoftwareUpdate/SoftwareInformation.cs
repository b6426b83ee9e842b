/*
 * Fetches release details for one project from a web API, stores them in a local SQLite table and
 * reads them back as a dictionary. Refresh_Software_Information writes the row and
 * Get_Software_Information reads it, both through the same connection string, so a read returns an
 * empty dictionary until a refresh has stored a row with a name.
 */
using System.Collections.Generic;
using Dapper;
using System.Data.SQLite;
using TELRAREX.common;

namespace TELRAREX.SystemUI.SoftwareUpdate
{
    class SoftwareInformation
    {
        public string Project_Name = "DeploymentTools2.0";

        public void Refresh_Software_Information()
        {
            Dictionary<string, string> Software_Information = LUAWS_Api.Get_Software_Information(Project_Name);
            // Data for any other project is not stored; the indexer throws if the API result has
            // no "Name" key.
            if (Software_Information["Name"] != Project_Name)
            {
                return;
            }
            using (var cnn = new SQLiteConnection(SQLLite.dbStr_Software_Information))
            {
                // SQLite's REPLACE INTO deletes any row that clashes on a unique key before
                // inserting, so a refresh overwrites rather than duplicates.
                string strQuery = "Replace INTO SoftwareInformation(Name,Company,Version,DownloadLink,ReleaseNote) \r\n                                                    VALUES(@Name,@Company,@Version,@DownloadLink,@ReleaseNote)";
                cnn.Execute(strQuery, new
                {
                    Name = Software_Information["Name"],
                    Company = Software_Information["Company"],
                    Version = Software_Information["Version"],
                    DownloadLink = Software_Information["DownloadLink"],
                    ReleaseNote = Software_Information["ReleaseNote"]
                });
            }
        }

        public Dictionary<string, string> Get_Software_Information()
        {
            Dictionary<string, string> list_software_information = new Dictionary<string, string>();
            using (var cnn = new SQLiteConnection(SQLLite.dbStr_Software_Information))
            {
                var results = cnn.Query("Select * from SoftwareInformation");
                foreach (var result in results)
                {
                    if (string.IsNullOrEmpty( (string)result.Name))
                    {
                        continue;
                    }
                    // Add throws on a repeated key, so a second row with a name would make this
                    // read fail.
                    list_software_information.Add("Company",(string)result.Company);
                    list_software_information.Add("Version", (string)result.Version);
                    list_software_information.Add("DownloadLink", (string)result.DownloadLink);
                    list_software_information.Add("ReleaseNote", (string)result.ReleaseNote);
                    list_software_information.Add("Name", (string)result.Name);
                }
            }
            return list_software_information;
        }

    }
}
