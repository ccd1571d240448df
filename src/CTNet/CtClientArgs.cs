using System;

namespace CTNet
{
    /// <summary>
    /// Custom parameters object that is broadcasted back to signal subscribers
    /// </summary>
    public class CtClientArgs : EventArgs
    {
        public ctEvent eventType { get; set; }
        public string eventMsg { get; set; }
    }
}
