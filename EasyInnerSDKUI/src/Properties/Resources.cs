/*
 * Gives typed access to the InnerBio image among the program's embedded resources, looked up by
 * name through one shared ResourceManager.
 */
using System.Drawing;
using System.Resources;

namespace EasyInnerSDK.Properties
{
  /// <summary>
  /// The program's resources of Resources.resx.
  /// </summary>
  internal class Resources
  {
    private static readonly ResourceManager recursos = new ResourceManager("EasyInnerSDK.Properties.Resources", typeof(Resources).Assembly);

    internal static Bitmap InnerBio
    {
      get { return (Bitmap)recursos.GetObject("InnerBio"); }
    }
  }
}
