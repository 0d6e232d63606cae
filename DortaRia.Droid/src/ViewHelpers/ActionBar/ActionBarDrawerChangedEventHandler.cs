/*
 * Signature for action-bar drawer change events, passing the sender and ActionBarDrawerEventArgs.
 */
namespace DortaRia.Droid.ViewHelpers.ActionBar
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
