using System;

namespace VELLETRA.Data
{
    /// <summary>
    /// An event where the used is askded "are you sure you want to
    /// remove this object from the list?"
    /// </summary>
    public delegate void BaseListRemoveMeEventHandler(object sender, EventArgs e);
}
