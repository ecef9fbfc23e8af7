namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// Defines methods and properties for a CoPilot Central user control that is designed to view
    /// content on CoPilot devices.
    /// </summary>
    public interface  IContentControl
    {
        /// <summary>
        /// Updates the user control with content on a connected CoPilot device.
        /// </summary>
        void LoadCopilotContent();
        
        /// <summary>
        /// Updates the user control with content on Central.
        /// </summary>
        void LoadCentralContent();

        /// <summary>
        /// Updates the user control and navigation panel with available space on the connected CoPilot device.
        /// </summary>
        void RefreshAvailableSpace();

    }
}
