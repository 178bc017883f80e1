// Stands in for the fyiReporting reporting library that ReportForm uses; it renders reports
// plainly, as lines of text.
namespace fyiReporting.RdlViewer
{
    /// <summary>
    /// How the viewer shows pages. The stand-in always shows them all, one under the other.
    /// </summary>
    public enum ScrollModeEnum
    {
        Continuous
    }

    /// <summary>
    /// How the viewer picks its zoom. UseZoom takes the Zoom property as it is.
    /// </summary>
    public enum ZoomEnum
    {
        UseZoom
    }
}
