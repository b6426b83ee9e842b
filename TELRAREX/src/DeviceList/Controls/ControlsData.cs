/*
 * Maps device identity strings to control-mode labels by plain string matching.
 * Get_Device_List_Mode removes spaces from a firmware string and returns the mode of the first
 * substring test that matches, in a fixed order. Get_Reboot_Mode looks up a model name in a fixed
 * list to pick a reboot protocol. Models not in that list are passed to CheckNdi_Reboot_Mode,
 * which also looks at deviceType. The class keeps no state, so the methods can be called in any
 * order.
 */
using System;
using System.Linq;

namespace TELRAREX.DeviceList.Controls
{
    class ControlsData //new device must modify this class
    {
        public string Get_Device_List_Mode(string firmware)
        {
            // Spaces are removed before any test, so "VCAR 105" becomes "VCAR105" for both the
            // substring checks and the integer parse below. A null firmware throws
            // NullReferenceException here.
            firmware =  firmware.Replace(" " , "");
            // Tests run top to bottom and the first Contains match wins, so a string holding two
            // known prefixes gets the earlier one's mode. A new entry must be placed with that
            // order in mind.
            if (firmware.Contains("VCAO"))
            {
                return "modeA";
            }
            else if(firmware.Contains("VIL1"))
            {
                return "modeA";
            }
            else if (firmware.Contains("VIL2"))
            {
                return "modeA";
            }
            else if (firmware.Contains("VCAR"))
            {
                // Everything left after removing "VCAR" must parse as an integer. For example,
                // "VCAR105" gives 105, which is below 106, so modeA; "VCAR106" gives modeC. Any
                // other leftover characters, or a bare "VCAR" that leaves an empty string, make
                // Convert.ToInt32 throw FormatException.
                if(Convert.ToInt32(firmware.Replace("VCAR",  ""))  < 106)
                {
                    return "modeA";
                }
                else
                {
                    return "modeC";
                }
            }     
            else if (firmware.Contains("VCAZ"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCAW"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCAF"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCAK"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCAX"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCAY"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCAM"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCBC"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VKZ"))
            {
                return "modeB";
            }
            else if (firmware.Contains("VCBK"))
            {
                return "modeD";
            }
            else if (firmware.Contains("VCBH"))
            {
                return "modeD";
            }
            else if (firmware.Contains("VCBT"))
            {
                return "modeD";
            }
            else if (firmware.Contains("VWW"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VXF"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VUE"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VYO"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VUD"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VXA"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VRK"))
            {
                return "modeE";
            }
            else if (firmware.Contains("VVM"))
            {
                // VVM is the only prefix mapped to this separate "modeE_chunk" label, not plain
                // modeE.
                return "modeE_chunk";
            }
            else if (firmware.Contains("VYA") || firmware.Contains("VYB"))//VY
            {
                return "modeF";
            }
            else if (firmware.Contains("OIA"))
            {
                return "modeH";
            }
            else if (firmware.Contains("OIB"))
            {
                return "modeH";
            }
            else
            {
                // Firmware that matches none of the prefixes above falls back to modeB.
                return "modeB";
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so model strings with suffixes such as ",V01" or
        /// ",AT" each need their own case. deviceType is used only by the fallback.
        /// </summary>
        public string Get_Reboot_Mode(string model , string deviceType)
        {
            switch (model)
            {
                case "VC-A51P":
                case "VC-A61P":
                case "VC-801P":
                case "VC-A71P":
                case "VC-A50P":
                case "VC-B50U":
                case "VC-TA50":
                case "VC-TR40":
                case "VC-TR30":
                case "VC-TR60":
                case "VC-TR61":
                case "VC-TR70":
                case "VC-BC301P":
                case "VC-BC701P":
                case "VC-BC601P":
                case "VC-TR2":
                case "VC-R30":  
                case "VC-R31":
                case "VC-A62":         
                case "VC-A53":
                case "VC-A50P,V01":
                case "VC-TR40N":
                case "VC-TR60A":
                case "VC-A71P-HN":
                case "VC-TR40,AT":
                    return "Onvif";

                case "VC-A71PN":
                case "VC-A61PN":
                case "VC-A50PN":
                case "OIP-N40E":
                case "OIP-N60D":
                    return "Web";
                //---------------------------------------------NDI Reboot and FactoryReset------------------------------------------
                default:
                    // Models not listed above, such as VC-A51PN and VC-A71SN, get their mode from
                    // CheckNdi_Reboot_Mode, where deviceType can change the result.
                    return CheckNdi_Reboot_Mode(model,  deviceType);
                    
            }
        }

        /// <summary>
        /// For the four named models, this returns Onvif when deviceType is exactly "Onvif" and
        /// another protocol otherwise. Any other model returns Onvif whatever deviceType is.
        /// </summary>
        public string CheckNdi_Reboot_Mode(string model , string deviceType)
        {
            if(model == "VC-A51PN")
            {
                if(deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    // VC-A51PN is the only model answered with Visca; the other three named models
                    // get Web.
                    return "Visca";
                }
                
            }
            else if(model == "VC-A61PN")
            {
                if( deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    return "Web";
                }
            }
            else if(model == "VC-A71PN")
            {
                if (deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    return "Web";
                }
            }
            else if(model == "VC-A71SN")
            {
                if (deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    return "Web";
                }
            }
            else
            {
                return "Onvif";
            }
        }

     


    }
}
