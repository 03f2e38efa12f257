/*
 * Turns a hardware vendor and device ID pair into display strings by scanning two CSV files in the
 * working directory, and falls back to hexadecimal text. For vendor 0x104c a dedicated device list
 * is tried first; when that finds no match, and for all other vendors, a combined vendor and
 * device list is scanned line by line. GetStrings splits each line into fields. The first matching
 * line ends the search with true, and a missing or unreadable file is skipped without error.
 */
using System;
using System.Collections;
using System.IO;

namespace Tophat
{
	public class VendorIdReader
	{
        // Constructor
		public VendorIdReader()
		{
		}

        /// <summary>
        /// Both out strings start as "0x" plus four uppercase hex digits, e.g. device 0xab becomes
        /// "0x00AB"; these same strings are matched case-insensitively against the ID columns, so
        /// file entries must use that four-digit form.
        /// </summary>
        public static bool GetVendorDeviceIdStrings( ushort vendorId, ushort deviceId, 
                                                     out String vendorString,
                                                     out String deviceString )
        {
            vendorString = String.Format( "0x{0:X4}", vendorId );
            deviceString = String.Format( "0x{0:X4}", deviceId );

            String vendorIdString = vendorString;
            String deviceIdString = deviceString;

            // Check TI device IDs first
            if ( vendorId == 0x104c )
            {
                try
                {
                    using ( StreamReader tiDeviceIdsFile = new StreamReader("TiDeviceIds.csv") )
                    {
                        string line;
                        while ( ( line = tiDeviceIdsFile.ReadLine() ) != null )
                        {
                            String [] strings = GetStrings( line );
    
                            // Columns here are device ID, optional prefix and name; a match yields
                            // prefix, space, name, or the hex ID, space, name when the prefix is
                            // empty. A line with fewer than three fields throws, and the catch
                            // ends the scan of this file.
                            if ( String.Compare( deviceIdString, strings[0], true ) == 0 )
                            {
                                vendorString = "CalteZa";
                                if ( strings[1] != "" )
                                {
                                    deviceString = strings[1];                          
                                }

                                deviceString += ' ';
                                deviceString += strings[2];

                                return true;
                            }
                        }
                    }
                }
                catch ( Exception ) 
                {
                    // Errors if the file doesn't exist, so do nothing . . .
                }           
            }

            // search for vendor/device id combination in VendorDeviceIds file
            try 
            {
                // The relative path resolves against the process's current directory.
                using ( StreamReader vendorDeviceIdsFile = new StreamReader("VendorDeviceIds.csv") )
                {
                    string line;

                    while ( ( line = vendorDeviceIdsFile.ReadLine() ) != null )
                    {
                        String [] strings = GetStrings( line );

                        if ( String.Compare( vendorIdString, strings[0], true ) == 0 )
                        {
                            // The vendor name is kept on any vendor match, even when this line's
                            // device differs, so a known vendor with an unknown device returns
                            // false with a named vendorString.
                            vendorString = strings[2];
    
                            // Columns are vendor ID, device ID, vendor name, optional device
                            // prefix and device name; e.g. "0x1234,0x0001,VendorName,A,Bridge"
                            // gives deviceString "A Bridge".
                            if ( String.Compare( deviceIdString, strings[1], true ) == 0 )
                            {
                                if ( strings[3] != "" )
                                {
                                    deviceString = strings[3] + ' ';
                                }

                                deviceString += strings[4];

                                return true;
                            }
                        }
                    }
                }
            }
            catch ( Exception ) 
            {
                // Errors if the file doesn't exist, so do nothing . . .
            }
  
            return false;
        }

        /// <summary>
        /// Splits one CSV line on commas outside double quotes; quote characters only toggle the
        /// in-string state and are dropped. E.g. a,"b, c",d gives three fields: a, then b comma
        /// space c, then d. A trailing comma adds a final empty field.
        /// </summary>
        private static String[] GetStrings(String input)
        {
            ArrayList result = new ArrayList();
 
            bool instring = false;
            String chars = "";
 
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] == ',' && !instring)
                {
                    result.Add(chars);
                    chars = "";
                }
                else if (input[i] == '\"')
                {
                    if (instring)
                        instring = false;
                    else
                        instring = true;
                }
                else
                    chars += input[i];
            }
            // Adds the last field, which has no comma after it, so the result always has at least
            // one element, and empty input gives one empty field.
            result.Add(chars);
            return (String[])result.ToArray(typeof(String));
        }
    }
}
