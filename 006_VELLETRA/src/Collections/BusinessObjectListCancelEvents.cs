/*
 * Declares a delegate for list-changed events carrying plain EventArgs.
 */
using System;

namespace VELLETRA.Collections
{
    public delegate void BusinessObjectListChangedEventHandler(object sender, EventArgs e);
}
