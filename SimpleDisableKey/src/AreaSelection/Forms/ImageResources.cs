namespace AreaSelection.Forms
{
    /// <summary>
    /// The name the area-selection forms use for the program's images.
    /// </summary>
    internal class ImageResources : SimpleDisableKey.Properties.Resources
    {
    }
}
