// Stand-in for the device and OS state the native half of the original mixed-mode DLL read and
// wrote (battery controller, OS version, power features). The state is kept in a plain data
// file: PWMUICtlNative.ini next to the assembly, or the file named by PWMUICTL_NATIVE_DATA.
// It is read on every query and written back when a setting is changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Evritra.PowerManager.PWMUICtl
{
	internal static class NativeData
	{
		internal static string FilePath
		{
			get
			{
				string file = Environment.GetEnvironmentVariable( "PWMUICTL_NATIVE_DATA" );
				if( string.IsNullOrEmpty( file ) )
				{
					file = Path.Combine( Path.GetDirectoryName( typeof( NativeData ).Assembly.Location ), "PWMUICtlNative.ini" );
				}
				return file;
			}
		}

		internal static string GetString( string section, string key, string defaultValue )
		{
			string current = null;
			foreach( string raw in ReadLines() )
			{
				string line = raw.Trim();
				if( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
				{
					current = line.Substring( 1, line.Length - 2 );
				}
				else if( string.Equals( current, section, StringComparison.OrdinalIgnoreCase ) && KeyOf( line ) == key )
				{
					return line.Substring( line.IndexOf( '=' ) + 1 ).Trim();
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// Numbers may be decimal or 0x-prefixed hexadecimal; a missing key gives the default.
		/// </summary>
		internal static int GetInt( string section, string key, int defaultValue = 0 )
		{
			string text = GetString( section, key, null );
			if( text == null )
			{
				return defaultValue;
			}
			if( text.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) )
			{
				return (int)uint.Parse( text.Substring( 2 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture );
			}
			return int.Parse( text, CultureInfo.InvariantCulture );
		}

		internal static void SetInt( string section, string key, int value )
		{
			List<string> lines = new List<string>( ReadLines() );
			string entry = key + "=" + value.ToString( CultureInfo.InvariantCulture );
			string current = null;
			int sectionEnd = -1;
			for( int i = 0; i < lines.Count; i++ )
			{
				string line = lines[i].Trim();
				if( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
				{
					current = line.Substring( 1, line.Length - 2 );
				}
				else if( string.Equals( current, section, StringComparison.OrdinalIgnoreCase ) && KeyOf( line ) == key )
				{
					lines[i] = entry;
					File.WriteAllLines( FilePath, lines );
					return;
				}
				if( string.Equals( current, section, StringComparison.OrdinalIgnoreCase ) && line.Length > 0 )
				{
					sectionEnd = i + 1;
				}
			}
			if( sectionEnd < 0 )
			{
				lines.Add( "[" + section + "]" );
				sectionEnd = lines.Count;
			}
			lines.Insert( sectionEnd, entry );
			File.WriteAllLines( FilePath, lines );
		}

		private static string KeyOf( string line )
		{
			int eq = line.IndexOf( '=' );
			return ( eq > 0 && !line.StartsWith( "#" ) ) ? line.Substring( 0, eq ).Trim() : null;
		}

		private static string[] ReadLines()
		{
			return File.Exists( FilePath ) ? File.ReadAllLines( FilePath ) : new string[0];
		}
	}
}
