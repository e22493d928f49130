namespace PWMUI
{
    /// <summary>
    /// A panel shown in a sub-window of the power manager; the window's OK and Cancel buttons
    /// call these.
    /// </summary>
    public interface ISubWindowPanel2
    {
        /// <summary>
        /// Saves what the panel changed; false keeps the window open.
        /// </summary>
        bool OkClick();

        /// <summary>
        /// Drops what the panel changed.
        /// </summary>
        void CancelClick();
    }
}
