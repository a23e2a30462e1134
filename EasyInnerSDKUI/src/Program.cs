using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyInnerSDK.UI
{
  public static class Program
  {
    /// <summary>
    /// The MDI parent form; FrmBIO makes itself its child and shows itself.
    /// </summary>
    [STAThread]
    public static void Main()
    {
      Application.EnableVisualStyles();
      Form pai = new Form { IsMdiContainer = true, Text = "EasyInner SDK", ClientSize = new Size(1000, 640) };
      pai.Load += (s, e) => new FrmBIO(pai);
      Application.Run(pai);
    }
  }
}
