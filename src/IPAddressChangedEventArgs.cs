using System;

namespace zennono
{
    /// <summary>
    /// Raised by IPAddressControl as the user types: its Text holds the new address.
    /// </summary>
    public class IPAddressChangedEventArgs : EventArgs
    {
    }
}
