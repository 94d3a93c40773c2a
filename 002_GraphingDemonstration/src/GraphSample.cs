/*
 * Bundles a display name, a parameterless drawing callback and the user control that edits that
 * graph's settings.
 */
using System;
using Mathematics.BaseClasses;
using System.Windows.Controls;
using GraphingDemonstration.Functions;
using GraphingDemonstration.DisplayControls;
using Mathematics.Graphing;

namespace GraphingDemonstration
{
    class GraphSample
    {
        public string Name { get; set; }
        public Action Draw { get; set; }
        public UserControl DisplayControl { get; set; }
    }
}
