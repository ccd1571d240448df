using System;
using System.Collections.Generic;

namespace Selections
{
    /// <summary>
    /// Carries the boxes that were unselected while they still waited on a Tool Belt operator.
    /// </summary>
    public class BoxUnSelArgs : EventArgs
    {
        public List<string> boxes { get; set; }
    }
}
