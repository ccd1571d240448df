namespace CalcHelper
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Used for the tool belt argument validation which is relevant to the Calculator.
    /// </summary>
    public class ToolBeltArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the event type.
        /// </summary>
        public tbEvent eventType { get; set; }

        /// <summary>
        /// Gets or sets tbMsgs.
        /// </summary>
        public string eventMsg { get; set; }

        /// <summary>
        /// Gets or sets boxSelection.
        /// </summary>
        public List<string> boxSel { get; set; }
    }
}
