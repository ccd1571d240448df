namespace CalcHelper
{
    /// <summary>
    /// This class is used for calculator variable box selection.
    /// </summary>
    public class IndBoxed
    {
        /// <summary>
        /// The box name.
        /// </summary>
        public string box;

        /// <summary>
        /// The box top location.
        /// </summary>
        public float top;

        /// <summary>
        /// The box bottom location.
        /// </summary>
        public float bottom;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndBoxed"/> class.
        /// </summary>
        /// <param name="indBox">The box name.</param>
        /// <param name="indTop">The box top location.</param>
        /// <param name="indBottom">The box bottom location.</param>
        public IndBoxed(string indBox, float indTop, float indBottom)
        {
            // Values are stored exactly as passed, and the fields stay public and writable, so
            // nothing here keeps top and bottom in any fixed order.
            this.box = indBox;
            this.top = indTop;
            this.bottom = indBottom;
        }
    }
}
