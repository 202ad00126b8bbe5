namespace QualeNo.Properties
{
    /// <summary>
    /// The project's images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("QualeNo.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Drawing.Bitmap Picture4 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Picture4");

        internal static global::System.Drawing.Bitmap turkcell1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("turkcell1");
    }
}
