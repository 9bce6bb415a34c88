/*
 * Final wizard page: the constructor lays out its controls, loads its title and table-of-contents
 * text from Strings, and stores itself in the static instance field.
 */
namespace PreAgentUpgradeChecker.Wz
{
   public partial class FinishPage : BasePage
   {
      public static bool interruptedEntry;
      public static FinishPage instance;

      public FinishPage()
      {
         InitializeComponent();
         instance = this;
         finishPageTitle.Text = Strings.FinishPage_Title;
         mTitle = Strings.FinishPage_TocTitle;
         mTocEntry = Strings.FinishPage_TocEntry;
         mSubtitle = Strings.FinishPage_TocSubTitle;
      }
   }
}
