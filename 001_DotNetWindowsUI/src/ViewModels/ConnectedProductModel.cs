using System;
using System.Windows.Media.Imaging;

namespace DotNet_Windows_UI.ViewModels
{
  /// <summary>
  /// DisplayName also serves as the product identifier passed to SetConnectedProduct.
  /// </summary>
  public class ConnectedProductModel
  {
      public ConnectedProductModel(String displayName, BitmapImage image)
      {
          DisplayName = displayName;
          DisplayImage = image;
      }

    /// <summary>
    /// Gets or sets the DisplayImage.
    /// </summary>
    /// <value>The DisplayImage.</value>
    public BitmapImage DisplayImage { get; set; }

    /// <summary>
    /// Gets or sets the Display Name.
    /// </summary>
    /// <value>The DisplayName.</value>
    public String DisplayName { get; set; }

  }
}
