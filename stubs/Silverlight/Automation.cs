// Stand-in for the Silverlight runtime's System.Windows.Automation.ToggleState.
namespace System.Windows.Automation
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }
}
