// Stand-in for the maker's VpxClientCommon.ImageAnimator control, which no registry serves: it
// plays a horizontal strip of frames while started.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClientCommon
{
   public class ImageAnimator : Control
   {
      private Timer mTimer = new Timer();
      private int mFrame;

      public Image Image { get; set; }
      public int FrameWidth { get; set; }
      public int NumFrames { get; set; }
      public int DitherOffset { get; set; }
      public int TimerInterval { get { return mTimer.Interval; } set { mTimer.Interval = value; } }

      public ImageAnimator()
      {
         DoubleBuffered = true;
         mTimer.Tick += delegate { mFrame = ( mFrame + 1 ) % Math.Max( NumFrames, 1 ); Invalidate(); };
      }

      public void Start() { mTimer.Start(); }

      public void Stop() { mTimer.Stop(); }

      protected override void OnPaint( PaintEventArgs e )
      {
         base.OnPaint( e );
         if ( Image != null ) {
            Rectangle source = new Rectangle( mFrame * FrameWidth, 0, FrameWidth, Image.Height );
            e.Graphics.DrawImage( Image, new Rectangle( DitherOffset, DitherOffset, FrameWidth, Image.Height ),
                                  source, GraphicsUnit.Pixel );
         }
      }

      protected override void Dispose( bool disposing )
      {
         if ( disposing ) {
            mTimer.Dispose();
         }
         base.Dispose( disposing );
      }
   }
}
