/*
 * Describes a parameterless callback that returns an untyped object result.
 */
namespace PreAgentUpgradeChecker.Utils.Threading
{
    public delegate object RunItemDelegate();
}
