/*
 * Stores and reads the application's settings under a per-user key in HKEY_CURRENT_USER. Option
 * values live in an Options subkey, one value per TophatRegistryKey code, and window positions
 * live in one subkey per window code. Every accessor first calls GetAppRegistryKey, which creates
 * the key when it is absent, so reads on a fresh profile create empty keys and return null or
 * Rectangle.Empty instead of failing. SaveWindowBoundsInRegistry writes bounds as four integers,
 * and GetWindowBoundsFromRegistry reads them back and clips them to the primary screen.
 * RemoveAllEntries deletes the whole tree, and any later call recreates it.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tophat
{
	// class to provide application setting registry access
	public class AppRegistry
	{
        // Register value codes
        public enum TophatRegistryKey
        {
            /// <summary>
            /// The switches below map each member to a value of the same name under Options; a cast
            /// number outside 0 to 4 reaches their default branches, giving null or false.
            /// </summary>
            ForceLegacyPciAccess = 0,
            EnhancedConfigBaseAddress = 1,
            DefaultShowOnlyTiDevices = 2,
            OverrideRestrictions = 3,
            ScanningEnhancedBaseAddress = 4
        }

        // Registry class helpers
        public static RegistryKey GetAppRegistryKey()
        {
            // CreateSubKey opens the key for writing, creating it and any missing parents first,
            // so this returns a usable key even when nothing has been saved yet; the caller
            // receives the open key.
            RegistryKey appKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\CalteZa\\TopHAT");

            return appKey;
        }

        /// <summary>
        /// Returns the raw stored object, or null when the code is unknown, a key can't be opened,
        /// or the value has never been written; callers must cast to the type that
        /// SetRegistryKeyValue stored.
        /// </summary>
        public static object GetRegistryKeyValue( TophatRegistryKey keyCode )
        {
            RegistryKey appKey = GetAppRegistryKey();

            if ( appKey == null )
            {
                return null;
            }

            RegistryKey optionsKey;

            // Each case creates rather than opens Options, so a read on a fresh profile still
            // succeeds and simply finds no value, which GetValue reports as null.
            switch ( keyCode )
            {
                case TophatRegistryKey.ForceLegacyPciAccess:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return null;
                    }
                    return optionsKey.GetValue( "ForceLegacyPciAccess" );

                case TophatRegistryKey.EnhancedConfigBaseAddress:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return null;
                    }
                    return optionsKey.GetValue( "EnhancedConfigBaseAddress" );

                case TophatRegistryKey.DefaultShowOnlyTiDevices:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return null;
                    }
                    return optionsKey.GetValue( "DefaultShowOnlyTiDevices" );

                case TophatRegistryKey.OverrideRestrictions:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return null;
                    }
                    return optionsKey.GetValue( "OverrideRestrictions" );

                case TophatRegistryKey.ScanningEnhancedBaseAddress:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return null;
                    }
                    return optionsKey.GetValue( "ScanningEnhancedBaseAddress" );

                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes newValue under Options with the registry type that SetValue infers from the
        /// object's runtime type, for example an int becomes a DWORD; returns false only for an
        /// unknown code or a key that can't be opened.
        /// </summary>
        public static bool SetRegistryKeyValue( TophatRegistryKey keyCode, object newValue )
        {
            RegistryKey appKey = GetAppRegistryKey();

            if ( appKey == null )
            {
                return false;
            }

            RegistryKey optionsKey;

            switch ( keyCode )
            {
                case TophatRegistryKey.ForceLegacyPciAccess:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return false;
                    }
                    optionsKey.SetValue( "ForceLegacyPciAccess", newValue );
                    return true;

                case TophatRegistryKey.EnhancedConfigBaseAddress:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return false;
                    }
                    optionsKey.SetValue( "EnhancedConfigBaseAddress", newValue );
                    return true;

                case TophatRegistryKey.DefaultShowOnlyTiDevices:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return false;
                    }
                    optionsKey.SetValue( "DefaultShowOnlyTiDevices", newValue );
                    return true;

                case TophatRegistryKey.OverrideRestrictions:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return false;
                    }
                    optionsKey.SetValue( "OverrideRestrictions", newValue );
                    return true;

                case TophatRegistryKey.ScanningEnhancedBaseAddress:
                    optionsKey = appKey.CreateSubKey("Options");
                    if ( optionsKey == null )
                    {
                        return false;
                    }
                    optionsKey.SetValue( "ScanningEnhancedBaseAddress", newValue );
                    return true;

                default:
                    return false;
            }
        }
		
		/// <summary>
		/// Returns Rectangle.Empty when the window code is unknown, the subkey can't be opened or
		/// any of the four values is missing, so callers can treat Empty as meaning no saved
		/// position.
		/// </summary>
		public static Rectangle GetWindowBoundsFromRegistry( TophatWindowCode windowCode )
		{
            Rectangle bounds;

            RegistryKey appKey = GetAppRegistryKey();

            if ( appKey == null )
            {
                return Rectangle.Empty;
            }

            RegistryKey windowBoundsKey;

            switch ( windowCode )
            {
                case TophatWindowCode.DeviceNavigation:
                    windowBoundsKey = appKey.CreateSubKey("DeviceNavigationWindowPosition");
                    break;

                case TophatWindowCode.PhysicalMemoryManager:
                    windowBoundsKey = appKey.CreateSubKey("PhysicalMemoryManagerWindowPosition");
                    break;

                case TophatWindowCode.HardwareDebugger:
                    windowBoundsKey = appKey.CreateSubKey("HardwareDebuggerWindowPosition");
                    break;

                case TophatWindowCode.RegisterWatch:
                    windowBoundsKey = appKey.CreateSubKey("RegisterWatchWindowPosition");
                    break;

                case TophatWindowCode.PciExpressTopology:
                    windowBoundsKey = appKey.CreateSubKey("PciExpressTopologyWindowPosition");
                    break;

				case TophatWindowCode.RegisterAccess:
					windowBoundsKey = appKey.CreateSubKey("RegisterAccessWindowPosition");
					break;

                default:
                    appKey.Close();
                    return Rectangle.Empty;
            }

            if ( windowBoundsKey != null )
            {
                object top, left, height, width;

                top = windowBoundsKey.GetValue( "Top" );
                left = windowBoundsKey.GetValue( "Left" );
                height = windowBoundsKey.GetValue( "Height" );
                width = windowBoundsKey.GetValue( "Width" );

                // All four values are needed; a partial set is treated the same as no saved
                // position.
                if ( top == null || left == null || height == null || width == null )
                {
                    bounds = Rectangle.Empty;
                }
                else
                {
                    // The unboxing casts expect the int (DWORD) values that
                    // SaveWindowBoundsInRegistry writes; a value stored with another type makes
                    // the cast throw.
                    bounds = new Rectangle( (int)left, (int)top, (int)width, (int)height );
                    
                    // Clips the saved rectangle to the primary screen's working area so a window
                    // isn't placed partly off-screen; e.g. saved (1800, 100, 400, 300) against a
                    // 1920x1040 area becomes (1800, 100, 120, 300), and a rectangle with no
                    // overlap becomes empty.
                    bounds.Intersect( Screen.PrimaryScreen.WorkingArea );
                }
                windowBoundsKey.Close();
            }
            else
            {
                bounds = Rectangle.Empty;
            }

            appKey.Close();

		    return bounds;
		}

		/// <summary>
		/// Stores the four values under the same names GetWindowBoundsFromRegistry reads; right and
		/// bottom edges are not stored but follow from Left plus Width and Top plus Height.
		/// </summary>
		public static void SaveWindowBoundsInRegistry( TophatWindowCode windowCode, Rectangle bounds )
		{
            RegistryKey appKey = GetAppRegistryKey();

            if ( appKey == null )
            {
                return;
            }

            RegistryKey windowBoundsKey;

            switch ( windowCode )
            {
                case TophatWindowCode.DeviceNavigation:
                    windowBoundsKey = appKey.CreateSubKey("DeviceNavigationWindowPosition");
                    break;

                case TophatWindowCode.PhysicalMemoryManager:
                    windowBoundsKey = appKey.CreateSubKey("PhysicalMemoryManagerWindowPosition");
                    break;

                case TophatWindowCode.HardwareDebugger:
                    windowBoundsKey = appKey.CreateSubKey("HardwareDebuggerWindowPosition");
                    break;

                case TophatWindowCode.RegisterWatch:
                    windowBoundsKey = appKey.CreateSubKey("RegisterWatchWindowPosition");
                    break;

                case TophatWindowCode.PciExpressTopology:
                    windowBoundsKey = appKey.CreateSubKey("PciExpressTopologyWindowPosition");
                    break;

				case TophatWindowCode.RegisterAccess:
					windowBoundsKey = appKey.CreateSubKey("RegisterAccessWindowPosition");
					break;

                default:
                    return;
            }

			if ( windowBoundsKey != null )
            {
                // Int32 values are written as DWORDs, which is the form the reader's int casts
                // expect.
                windowBoundsKey.SetValue( "Top", bounds.Top );
                windowBoundsKey.SetValue( "Left", bounds.Left );
                windowBoundsKey.SetValue( "Height", bounds.Height );
                windowBoundsKey.SetValue( "Width", bounds.Width );

                windowBoundsKey.Close();
            }
            
            appKey.Close();
		}

		public static void RemoveAllEntries()
		{
			// Deletes the application key with all subkeys and values; DeleteSubKeyTree throws if
			// the key does not exist, and any later accessor recreates it empty through
			// GetAppRegistryKey.
			Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\CalteZa\\TopHAT");
		}
	}
}
