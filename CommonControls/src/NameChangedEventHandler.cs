/*
 * Signature for name-change notifications whose arguments carry the previous name.
 */
namespace CommonControls
{
    public delegate void NameChangedEventHandler(object sender, NameChangedEventArgs e);
}
