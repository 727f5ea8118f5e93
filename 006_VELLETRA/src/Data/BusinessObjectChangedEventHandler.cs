/*
 * Declares a handler delegate for business object change notifications.
 */
using System;

namespace VELLETRA.Data
{
    public delegate void BusinessObjectChangedEventHandler(object sender, EventArgs e);
}
