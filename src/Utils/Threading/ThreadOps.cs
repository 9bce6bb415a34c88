using System;
using System.Threading;

namespace PreAgentUpgradeChecker.Utils.Threading
{
   /// <summary>
   /// Utilities methods for execuutign tasks in seperate threads.
   /// </summary>
   public static class ThreadOps
   {
      public static object dataObj;

      /// <summary>
      ///  Run the given delegate in seperate thread.
      /// </summary>
      /// <param name="workItem">Delegate of the type RunItemDelegate</param>
      /// <param name="done">Delegate that should be run after the delegate completed</param>
      public static void RunAsync( RunItemDelegate workItem, SendOrPostCallback done )
      {
         if ( workItem == null )
         {
            throw new ArgumentNullException( "workItem" );
         }

         // The context is captured on the calling thread so that done runs on that thread.
         SynchronizationContext context = SynchronizationContext.Current;
         if ( context == null )
         {
            throw new InvalidOperationException( "SynchronizationContext.Current should not be null!" );
         }
         ThreadPool.QueueUserWorkItem( ( item ) =>
         {
            // done receives workItem's result, or the exception it threw.
            object state;
            try
            {
               state = workItem();
            }
            catch ( Exception e )
            {
               state = e;
            }
            if ( done != null )
            {
               // Send blocks this pool thread until done finishes on the context thread.
               context.Send( done, state );
            }
         } );
      }


      /// <summary>
      ///  Run the given delegate in seperate thread.
      /// </summary>
      /// <param name="workItem">Delegate of the type RunItemDelegate</param>
      /// <param name="done">Delegate that should be run after the delegate completed</param>
      public static void RunAsync( RunItemDelegate workItem, SendOrPostCallback done, AutoResetEvent lockResource )
      {
         if ( workItem == null )
         {
            throw new ArgumentNullException( "workItem" );
         }

         SynchronizationContext context = SynchronizationContext.Current;
         if ( context == null )
         {
            throw new InvalidOperationException( "SynchronizationContext.Current should not be null!" );
         }
         ThreadPool.QueueUserWorkItem( ( item ) =>
         {
            object state;
            try
            {
               state = workItem();
            }
            catch ( Exception e )
            {
               state = e;
            }
            if ( done != null )
            {
               context.Send( done, state );
            }
            // Signalled only after done has returned, so a waiter on lockResource sees done's
            // effects.
            lockResource.Set();
         } );
      }

   }
}
