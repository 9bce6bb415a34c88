// Stand-in for the maker's VirtualInfrastructure.Utils library, which no registry serves: the
// members this program calls (command line, log file, assertions), written from their callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace VirtualInfrastructure.Utils
{
   /// <summary>
   /// Reads "-name value" and "/name value" options and bare switches; names ignore case.
   /// </summary>
   public class CommandLine
   {
      private Dictionary<string, List<string>> mOptions =
         new Dictionary<string, List<string>>( StringComparer.OrdinalIgnoreCase );

      public CommandLine( string[] args )
      {
         List<string> values = null;
         foreach ( string arg in args ) {
            if ( IsOption( arg ) ) {
               string name = arg.Substring( 1 );
               if ( !mOptions.TryGetValue( name, out values ) ) {
                  values = new List<string>();
                  mOptions[name] = values;
               }
            }
            else if ( values != null ) {
               values.Add( arg );
               values = null;
            }
         }
      }

      // "/x" is an option only while it holds no other slash, so "/tmp/dir" stays a value.
      private static bool IsOption( string arg )
      {
         return arg.Length > 1 && ( arg[0] == '-' || ( arg[0] == '/' && arg.IndexOf( '/', 1 ) < 0 ) );
      }

      public string GetFirstValue( string name )
      {
         return GetFirstValue( new string[] { name } );
      }

      public string GetFirstValue( string[] names )
      {
         foreach ( string name in names ) {
            List<string> values;
            if ( mOptions.TryGetValue( name, out values ) && values.Count > 0 ) {
               return values[0];
            }
         }
         return null;
      }

      /// <summary>
      /// Null when none of the names is given; a bare switch is true.
      /// </summary>
      public bool? GetBool( string[] names )
      {
         foreach ( string name in names ) {
            if ( mOptions.ContainsKey( name ) ) {
               bool value;
               string text = GetFirstValue( name );
               return ( text != null && bool.TryParse( text, out value ) ) ? value : true;
            }
         }
         return null;
      }
   }

   /// <summary>
   /// Writes timestamped lines to the file that Init names in LOG_DIRECTORY, or to standard error
   /// after Init(null).
   /// </summary>
   public class Log
   {
      public enum TraceType { Info, Error, Forced }

      public static readonly string LOG_DIRECTORY =
         Path.Combine( Path.GetTempPath(), "PreAgentUpgradeChecker-logs" );
      private static bool mEnabled = true;
      private static TextWriter mWriter;

      public static bool Enabled { get { return mEnabled; } set { mEnabled = value; } }

      public static void Init( string file, bool enabled, bool append, bool console )
      {
         Directory.CreateDirectory( LOG_DIRECTORY );
         StreamWriter writer = new StreamWriter( Path.Combine( LOG_DIRECTORY, file ), append );
         writer.AutoFlush = true;
         mWriter = TextWriter.Synchronized( writer );
         mEnabled = enabled;
      }

      public static void Init( string file )
      {
         mWriter = Console.Error;
      }

      public static void Trace( string message, TraceType type )
      {
         if ( mWriter != null && ( mEnabled || type == TraceType.Forced ) ) {
            mWriter.WriteLine( "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, type, message );
         }
      }

      public static void Trace( Exception ex )
      {
         Trace( ex.ToString(), TraceType.Error );
      }
   }

   public static class Diagnostics
   {
      public static class Unknown
      {
         public static void Assert( bool condition, string message )
         {
            if ( !condition ) {
               Log.Trace( "Assertion failed: " + message, Log.TraceType.Error );
            }
         }
      }
   }
}
