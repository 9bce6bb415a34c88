using System;
using System.Collections.Generic;
using System.Threading;
using VpxClientCommon.Util;

namespace PreAgentUpgradeChecker.Utils.Threading
{
   /// <summary>
   /// Represents a threadpool with boundry to the number of active threads.
   /// </summary>
   /// <typeparam name="T">type of parameter that needs to be passed to every task</typeparam>
   public class FixedThreadPool<T>
   {
      /// <summary>
      /// Delegate that would be invoked by the actual thread.
      /// </summary>
      /// <param name="arg">argument</param>
      /// <param name="context">Synchronization context</param>
      public delegate void WorkItemDelegate( T arg, SynchronizationContext context );

      /// <summary>
      /// Pairs a delegate with the argument captured at queue time, so each worker runs the call
      /// with the value passed to QueueItem.
      /// </summary>
      private class WorkItem
      {
         private WorkItemDelegate _del;
         private T _arg;
         public WorkItem( WorkItemDelegate del, T arg )
         {
            _del = del;
            _arg = arg;
         }
         public void Run( SynchronizationContext context )
         {
            _del( _arg, context );
         }   
      }

      /// <summary>
      /// Captured on the creating thread; every delegate receives it and exceptions are posted back
      /// through it, so the pool must be built on the UI thread.
      /// </summary>
      private SynchronizationContext _context;

      /// <summary>
      /// _active counts workers handed to the system thread pool and is only changed under _lock;
      /// it never exceeds _capacity when a worker starts.
      /// </summary>
      private int _capacity;
      private int _active;

      private object _lock = new object();
      private bool _enabled = true;
      private Queue<WorkItem> _queue = new Queue<WorkItem>();

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="capacity">threadpool capacity</param>
      public FixedThreadPool( int capacity )
      {
         // Throws when there is no current context, for example when the pool is built on a
         // background thread.
         _context = SynchronizationContext.Current;
         if ( _context == null )
         {
            throw new InvalidOperationException( "SynchronizationContext.Current should not be null!" );
         }
         _capacity = capacity;
      }

      /// <summary>
      /// threadpool capacity
      /// </summary>
      public int Capacity
      {
         get
         {
            return _capacity;
         }
         set
         {
            // Lowering the value makes surplus workers exit at their next loop check; raising it
            // starts no new workers until the next QueueItem or Enabled = true.
            _capacity = value;
         }
      }

      /// <summary>
      /// Queue an item
      /// </summary>
      /// <param name="ts">item</param>
      public void QueueItem( WorkItemDelegate ts, T arg )
      {
         // A null delegate is dropped silently instead of being queued.
         if ( ts == null )
         {
            return;
         }
         lock ( _lock )
         {
            _queue.Enqueue( new WorkItem( ts, arg ) );
            CreateWorkerThread();
         }
      }

      /// <summary>
      /// Set weather the threadpool should process pending Operation. If you want to
      /// abort the operation you should call this with false.
      /// </summary>
      public bool Enabled
      {
         set
         {
            lock ( _lock )
            {
               _enabled = value;
               if ( _enabled )
               {
                  // Starts at most one worker per pending item, up to capacity. With 10 queued
                  // items and capacity 4, four workers are requested, less any already active.
                  int count = _queue.Count;
                  if ( count > _capacity )
                  {
                     count = _capacity;
                  }
                  for ( int i = 0; i < count; i++ )
                  {
                     CreateWorkerThread();
                  }
               }
            }
         }
         get
         {
            return _enabled;
         }
      }

      private void CreateWorkerThread()
      {
         // The lock is re-entrant, so callers that already hold _lock can call this method.
         lock ( _lock )
         {
            if ( _active < _capacity )
            {
               _active++;
               ThreadPool.QueueUserWorkItem( new WaitCallback( OnDoWork ) );
            }
         }
      }

      private void OnDoWork( object obj )
      {
         for ( ;; )
         {
            WorkItem workItem = null;
            lock ( _lock )
            {
               // Checking and decrementing under the same lock as Dequeue ensures an item queued
               // now either reaches this worker or starts a new one.
               if ( ( _queue.Count == 0 ) || !_enabled || ( _active > _capacity ) )
               {
                  _active--;
                  break;
               }
               workItem = _queue.Dequeue();
            }
            try
            {
               // Runs outside the lock so other workers can dequeue while this item runs.
               workItem.Run( _context );
            }
            catch ( Exception e )
            {
               // A failing item does not end the worker; the exception is shown on the context
               // thread and the loop continues.
               _context.Post( o =>
               {
                  Dialogs.ShowException( e );
               }, null );
            }               
         }
      }
   }
}
