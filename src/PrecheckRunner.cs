/*
 * Runs a precheck against every host in a list on a fixed-size thread pool and tallies the
 * outcomes. Run queues one work item per host. Each item calls the API on a pool thread, then
 * posts the tally update to the SynchronizationContext the pool passes in, so counters change and
 * events fire there. StatusChanged fires after every host. Done fires when the completed count
 * equals the list size, and that step also clears the started flag so Run can be called again.
 */
using System;
using System.Collections.Generic;
using PreAgentUpgradeChecker.Utils.Threading;
using System.Threading;
using VpxClientCommon.Util;

namespace PreAgentUpgradeChecker {
   public class PrecheckRunner {
      public const int DEFAULT_MAX_THREAD_POOL_SIZE = 300;

      private FixedThreadPool<HostInfo> mThreadPool;

      private IList<HostInfo> mHostInfoList;
      private int mNumCompleted;
      private int mNumPass;
      private int mNumFail;
      private HostInfo mLastHostChecked;
      IPrecheckApi mApi;
      bool mStarted = false;
      string mAgentLocation = "";

      public delegate void StatusChangedEventHandler( HostInfo lastHost,
                                                      int completed,
                                                      int success,
                                                      int fail );

      /// <summary>
      /// The chained constructor first builds a pool of the default size; this body then replaces
      /// it with one of the requested size.
      /// </summary>
      public PrecheckRunner( IPrecheckApi api, IList<HostInfo> list, string agentLocation, int threadPoolSize ) 
                          : this (api, list, agentLocation)
      {
         mThreadPool = new FixedThreadPool<HostInfo>( threadPoolSize );
      }

      public PrecheckRunner( IPrecheckApi api, IList<HostInfo> list, string agentLocation )
      {
         if ( api == null ) {
            throw new ArgumentNullException( "api" );
         }
         if ( list == null ) {
            throw new ArgumentNullException( "list" );
         }

         // A null or empty location keeps the empty-string default.
         if ( agentLocation != null && agentLocation.Length != 0 ) {
            mAgentLocation = agentLocation;
         }
         mApi = api;
         mHostInfoList = list;
         mThreadPool = new FixedThreadPool<HostInfo>( DEFAULT_MAX_THREAD_POOL_SIZE );
      }

      public IList<HostInfo> HostList {
         set {
            mHostInfoList = value;
         }
         get {
            return mHostInfoList;
         }
      }


      public int Capacity {
         get {
            return mThreadPool.Capacity;
         }
         set {
            mThreadPool.Capacity = value;
         }
      }


      public bool Enabled {
         get {
            return mThreadPool.Enabled;
         }
         set {
            mThreadPool.Enabled = value;
         }
      }


      /// <summary>
      /// Throws while an earlier run has not reached Done. Counters are not cleared here, so call
      /// Reset first; otherwise the completed count starts above zero, and Done needs it to equal
      /// the list size.
      /// </summary>
      public void Run() {
         if ( mStarted ) {
            throw new InvalidOperationException( "Already Running" );
         }
         mStarted = true;
         foreach ( HostInfo info in mHostInfoList ) {
            // The host is handed in as the delegate's parameter, so each queued item and its
            // posted callback work on their own HostInfo.
            mThreadPool.QueueItem( delegate( HostInfo hostItem, SynchronizationContext context ) {
               // Runs on a pool thread, and the host's Status is read back once it returns.
               mApi.RunPrecheck( hostItem );

               context.Post(
                  delegate( object obj ) {
                     // Example: three hosts ending in Success, PrecheckFail and Connecting give
                     // completed 3, pass 1 and fail 1; Connecting counts as completed but as
                     // neither pass nor fail.
                     switch ( hostItem.Status ) {
                        case HostStatus.Success:
                           mNumPass++;
                           break;

                        case HostStatus.PrecheckFail:
                        case HostStatus.ConnectionFail:
                           mNumFail++;
                           break;

                        case HostStatus.Connecting:
                           break;

                        default:
                           VirtualInfrastructure.Utils.Diagnostics.Unknown.Assert( false, "Host status not expected: " + hostItem.Status );
                           break;
                     }
                     mLastHostChecked = hostItem;
                     mNumCompleted++;
                     OnStatusChanged();
                  }
               , null );     //Post           

            }, info);   //ThreadPool->QueueItem
         }
      }

      /// <summary>
      /// Zeroes the three counters only; the host list and the started flag are left as they are.
      /// </summary>
      public void Reset() {
         mNumCompleted = 0;
         mNumPass = 0;
         mNumFail = 0;
      }


      public int Total {
         get {
            return HostList.Count;
         }
      }

      public int Completed {
         get {
            return mNumCompleted;
         }
      }

      public int Success {
         get {
            return mNumPass;
         }
      }

      public int Fail {
         get {
            return mNumFail;
         }
      }

      private StatusChangedEventHandler m_StatusChanged;
      public event StatusChangedEventHandler StatusChanged {
         add {
            m_StatusChanged += value;
         }
         remove {
            m_StatusChanged -= value;
         }
      }

      private EventHandler m_Done;
      public event EventHandler Done {
         add {
            m_Done += value;
         }
         remove {
            m_Done -= value;
         }
      }

      private void OnStatusChanged() {

         if ( null != m_StatusChanged ) {
            try {
               // A throwing handler is shown in a dialog and swallowed, so the Done check below
               // still runs.
               m_StatusChanged( mLastHostChecked, mNumCompleted, mNumPass, mNumFail );
            }
            catch ( Exception ex ) {
               Dialogs.ShowException( ex );
            }
         }

         // Done fires only when the count is exactly equal to the list size, and clearing mStarted
         // first means it fires once per run.
         if ( mNumCompleted == mHostInfoList.Count ) {
            if ( mStarted ) {
               mStarted = false;
               if ( null != m_Done ) {
                  try {
                     m_Done( this, null );
                  }
                  catch ( Exception ex ) {
                     Dialogs.ShowException( ex );
                  }
               }
            }
         }
      }
   }

}
