/*
 * Builds the welcome page's controls, then sets its table-of-contents entry, titles and label
 * texts from the Strings resources.
 */
using System.Windows.Forms;

namespace PreAgentUpgradeChecker.Wz
{
   public partial class WelcomePage : BasePage
   {
      public WelcomePage()
      {
         InitializeComponent();

         mTocEntry = Strings.WelcomePage_TocEntry;
         mTitle = Strings.WelcomePage_TocTitle;
         mSubtitle = Strings.WelcomePage_TocSubTitle;
         // Must run after InitializeComponent, which creates label1 and welcomeTitle; before it
         // they are null.
         label1.Text = Strings.WelcomePage_introduction;
         welcomeTitle.Text = Strings.WelcomePage_Title;
      }
   }
}
