/*
 * Event data holding a name as it was before a change; the parameterless constructor sets it to
 * empty.
 */
using System;

namespace CommonControls
{
    public class NameChangedEventArgs : EventArgs
    {
        public String OldName;

        public NameChangedEventArgs()
        {
            OldName = String.Empty;
        }

        public NameChangedEventArgs(String oldName)
        {
            OldName = oldName;
        }

    }
}
