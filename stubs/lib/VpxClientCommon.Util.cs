// Stand-in for the maker's VpxClientCommon.Util library, which no registry serves: message
// dialogs, the shared log object and log file naming, written from their callers.
using System;
using System.IO;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;

namespace VpxClientCommon.Util
{
   public static class Dialogs
   {
      public static void ShowError( string message, string caption )
      {
         MessageBox.Show( message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }

      public static void ShowMessage( string message, string caption )
      {
         MessageBox.Show( message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information );
      }

      public static void ShowException( Exception ex )
      {
         Log.Trace( ex );
         MessageBox.Show( ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
   }

   /// <summary>
   /// The object behind Global.Log: it writes through the static Log.
   /// </summary>
   public class LogWriter
   {
      public void Trace( string message ) { Log.Trace( message, Log.TraceType.Info ); }
      public void Trace( string message, Log.TraceType type ) { Log.Trace( message, type ); }
      public void Trace( Exception ex ) { Log.Trace( ex ); }
   }

   public static class Global
   {
      public static readonly LogWriter Log = new LogWriter();
   }

   /// <summary>
   /// Names log files FilePrefix-N.log, N being one more than the highest in LOG_DIRECTORY.
   /// </summary>
   public class LogFileSequence
   {
      public string FilePrefix { get; set; }

      public string GenerateNextLogFilename()
      {
         int next = 1;
         if ( Directory.Exists( Log.LOG_DIRECTORY ) ) {
            foreach ( string file in Directory.GetFiles( Log.LOG_DIRECTORY, FilePrefix + "-*.log" ) ) {
               int n;
               string name = Path.GetFileNameWithoutExtension( file );
               if ( int.TryParse( name.Substring( FilePrefix.Length + 1 ), out n ) && n >= next ) {
                  next = n + 1;
               }
            }
         }
         return FilePrefix + "-" + next + ".log";
      }
   }
}
