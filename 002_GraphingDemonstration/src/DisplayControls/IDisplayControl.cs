/*
 * Lets the main window subscribe to any parameter panel's redraw notifications.
 */
using System;

namespace GraphingDemonstration.DisplayControls
{
    interface IDisplayControl
    {
        event EventHandler GraphChanged;
    }
}
