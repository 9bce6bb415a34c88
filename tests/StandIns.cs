/*
 * Shared test setup. It starts two Python processes, waits until both accept connections, and
 * copies the checker's files into a new folder. It also offers reflection helpers for private
 * fields and methods, and helpers that run the message loop. The assembly attribute runs all test
 * classes one after another. The tests share the controller's static fields, process-wide
 * environment variables and one database, so they must not overlap.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using PreAgentUpgradeChecker;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace PreAgentUpgradeChecker.Tests
{
   /// <summary>
   /// Starts the hosts stand-in and the update source (stubs/setup has prepared the database, the
   /// DSNs and the registry) and copies the checker's files into TEMP, a folder of their own, as
   /// the program does at its start.
   /// </summary>
   public class StandIns : IDisposable
   {
      public static readonly string Root = FindRoot();
      /// <summary>
      /// The "N" format gives a GUID of 32 hex digits without hyphens, so each fixture instance
      /// gets a folder of its own.
      /// </summary>
      public readonly string Location = Path.Combine( Path.GetTempPath(), "checker-tests-" + Guid.NewGuid().ToString( "N" ) );
      private Process mHosts;
      private Process mUpdateSource;

      public StandIns()
      {
         // The variable is set before the processes start, so the hosts script inherits it and
         // listens on this port.
         Environment.SetEnvironmentVariable( "STANDIN_HOST_PORT", "18902" );
         mHosts = Start( "\"" + Path.Combine( Root, "stubs", "hosts.py" ) + "\"" );
         mUpdateSource = Start( "-m http.server 8631 --bind 127.0.0.1 --directory \"" + Path.Combine( Root, "stubs", "checker" ) + "\"" );
         // The two services listen on different loopback addresses. Each wait tries up to 100
         // connections 100 ms apart, about ten seconds, and then throws.
         WaitForPort( "127.0.0.2", 18902 );
         WaitForPort( "127.0.0.1", 8631 );
         Directory.CreateDirectory( Location );
         // The folder is made under the old temp path before TEMP is pointed at it.
         Environment.SetEnvironmentVariable( "TEMP", Location );
         PrecheckController controller = new PrecheckController( new VirtualInfrastructure.Utils.CommandLine( new string[0] ) );
         controller.AgentLocation = Path.Combine( Root, "stubs", "checker" );
         // Call looks only for instance methods, so CopyOverFiles is invoked on this controller
         // instance.
         Call( controller, "CopyOverFiles" );
      }

      /// <summary>
      /// Climbs from the base folder until it finds one with a stubs subfolder. The trailing slash
      /// is trimmed first, because GetDirectoryName on a path that ends in a slash would return the
      /// same folder without the slash instead of its parent.
      /// </summary>
      private static string FindRoot()
      {
         string dir = AppDomain.CurrentDomain.BaseDirectory;
         while ( !Directory.Exists( Path.Combine( dir, "stubs" ) ) )
         {
            dir = Path.GetDirectoryName( dir.TrimEnd( '/' ) );
         }
         return dir;
      }

      private static Process Start( string arguments )
      {
         ProcessStartInfo start = new ProcessStartInfo( "python3", arguments );
         start.UseShellExecute = false;
         start.RedirectStandardOutput = true;
         start.RedirectStandardError = true;
         return Process.Start( start );
      }

      private static void WaitForPort( string address, int port )
      {
         for ( int i = 0; i < 100; i++ )
         {
            try
            {
               using ( new TcpClient( address, port ) )
               {
                  return;
               }
            }
            catch ( SocketException )
            {
               Thread.Sleep( 100 );
            }
         }
         throw new TimeoutException( "Nothing listens on " + address + ":" + port );
      }

      /// <summary>
      /// xUnit calls this after the last test of the class that uses the fixture.
      /// </summary>
      public void Dispose()
      {
         mHosts.Kill();
         mUpdateSource.Kill();
      }

      /// <summary>
      /// Reads the checker's own resource strings for the current UI culture. The tests can then
      /// compare status texts without copying any wording.
      /// </summary>
      public static string Text( string key )
      {
         return new ResourceManager( "PreAgentUpgradeChecker.Strings", typeof( PrecheckController ).Assembly ).GetString( key );
      }

      /// <summary>
      /// A Type as target reads a static field, with a null instance; any other object reads a
      /// field of its runtime type. GetField gives null for an unknown name, so the GetValue call
      /// then throws a NullReferenceException.
      /// </summary>
      public static T Field<T>( object target, string name )
      {
         Type type = target as Type ?? target.GetType();
         return (T)type.GetField( name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public )
                       .GetValue( target is Type ? null : target );
      }

      public static void SetField( object target, string name, object value )
      {
         Type type = target as Type ?? target.GetType();
         type.GetField( name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public )
             .SetValue( target is Type ? null : target, value );
      }

      /// <summary>
      /// Only instance methods are searched. GetMethod throws AmbiguousMatchException when the name
      /// is overloaded, and an exception thrown by the method arrives wrapped in a
      /// TargetInvocationException.
      /// </summary>
      public static object Call( object target, string name, params object[] args )
      {
         return target.GetType().GetMethod( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public )
                      .Invoke( target, args );
      }

      /// <summary>
      /// Searches every descendant. An index out of range is thrown when no control has the name.
      /// </summary>
      public static T Control<T>( Control parent, string name ) where T : Control
      {
         return (T)parent.Controls.Find( name, true )[0];
      }

      /// <summary>
      /// Runs the message loop until the condition holds, for at most 30 seconds.
      /// </summary>
      public static void Pump( Func<bool> condition )
      {
         // DoEvents runs the queued messages, including callbacks posted to the forms context. The
         // condition is tested once more after the loop, so a timeout fails the test.
         DateTime end = DateTime.Now.AddSeconds( 30 );
         while ( !condition() && DateTime.Now < end )
         {
            Application.DoEvents();
            Thread.Sleep( 10 );
         }
         Assert.True( condition() );
      }

      /// <summary>
      /// Runs the action while a timer closes each message box it shows; true when one was shown.
      /// </summary>
      public static bool Dismiss( Action action )
      {
         bool shown = false;
         using ( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() )
         {
            timer.Interval = 100;
            timer.Tick += delegate
            {
               foreach ( Form form in Application.OpenForms )
               {
                  if ( form.GetType().Name == "MessageBoxForm" )
                  {
                     shown = true;
                     form.Close();
                     return;
                  }
               }
            };
            timer.Start();
            action();
         }
         return shown;
      }

      public static void UseFormsContext()
      {
         SynchronizationContext.SetSynchronizationContext( new WindowsFormsSynchronizationContext() );
      }

      /// <summary>
      /// Runs SQL on the stand-in database as its owner.
      /// </summary>
      public static void Sql( string sql )
      {
         // Runs psql through su as the postgres user, with the SQL placed inside single quotes. A
         // nonzero exit code fails the test.
         ProcessStartInfo start = new ProcessStartInfo( "su", "postgres -c \"psql -q -d vcdb -c '" + sql + "'\"" );
         start.UseShellExecute = false;
         using ( Process psql = Process.Start( start ) )
         {
            psql.WaitForExit();
            Assert.Equal( 0, psql.ExitCode );
         }
      }
   }
}
