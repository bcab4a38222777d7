using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DotNet_Windows_UI.Common;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow
{
  /// <summary>
  /// Lets the user pick the attached product from the device's supported list and sends the chosen
  /// name to the device.
  /// </summary>
  public class ConnectedProductViewModel : BindableBase
  {
    private readonly IConnectedProduct _iConnectedProduct;

    private ConnectedProductModel _connectedProductInfo;

    private ConnectedProductModel _selectedSupportedProduct;

    private bool _supportedProductSelectionActive;

    /// <summary>
    /// Instantiates a new instance of the <see cref="ConnectedProductViewModel"/> class.
    /// </summary>
    public ConnectedProductViewModel(IConnectedProduct iConnectedProduct)
    {
        _iConnectedProduct = iConnectedProduct;
        OKCommand = new DelegateCommand(OnOK);

        // Filling the list here gives SupportedProducts and its default selection before
        // IsConnectedProductSet is called.
        GetConnectedProducts();
    }

    /// <summary>
    /// Gets the command to raise when the OK button is clicked.
    /// </summary>
    public ICommand OKCommand { get; private set; }

    /// <summary>
    /// Collection of supported products.
    /// </summary>
    public ObservableCollection<ConnectedProductModel> SupportedProducts { get; } = new ObservableCollection<ConnectedProductModel>();

    /// <summary>
    /// Gets or sets the connected product info.
    /// </summary>
    /// <value>The connected product info.</value>
    public ConnectedProductModel ConnectedProductInfo
    {
      get { return _connectedProductInfo; }
      set { SetProperty(ref _connectedProductInfo, value, "ConnectedProductInfo"); }
    }

    /// <summary>
    /// Gets or sets the currently selected Connected Product.
    /// </summary>
    public ConnectedProductModel SelectedSupportedProduct
    {
      get { return _selectedSupportedProduct; }
      set { SetProperty(ref _selectedSupportedProduct, value, "SelectedSupportedProduct"); }
    }

    /// <summary>
    /// Gets or sets the selection active state.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if the selection is active; otherwise, <c>false</c>.
    /// </value>
    public bool SupportedProductSelectionActive
    {
      get { return _supportedProductSelectionActive; }
      set { SetProperty(ref _supportedProductSelectionActive, value, "SupportedProductSelectionActive"); }
    }

    /// <summary>
    /// Determines if the Connected Product is set.
    /// </summary>
    /// <returns><c>true</c> if a connected product is set; otherwise <c>false</c>.</returns>
    public bool IsConnectedProductSet()
    {
      try
      {
        // A null result and the not-set exception both return false, but only the exception starts
        // the selection.
        ConnectedProductInfo productInfo = _iConnectedProduct.GetConnectedProductInfo();

        if(productInfo != null)
        {
          // This builds a new model that is never reference-equal to an item in SupportedProducts,
          // so OnOK sends the product even when the same name is chosen.
          ConnectedProductInfo = new ConnectedProductModel(productInfo.ProductName, ConnectedProductsImage.GetImage(productInfo.ProductName));
          return true;
        }

        return false;
      }
      catch (XAConnectedProductNotSetException)
      {
        SupportedProductSelectionActive = true;
        return false;
      }
    }

    /// <summary>
    /// Gets the connected products.
    /// </summary>
    private void GetConnectedProducts()
    {
        var supportedProducts = _iConnectedProduct.GetSupportedConnectedProducts();

        // With no supported products the selection stays null, and OnOK then only ends the
        // selection.
        if (supportedProducts.Count > 0)
        {
            foreach (var connectedProduct in supportedProducts)
            {
                var model = new ConnectedProductModel(connectedProduct, ConnectedProductsImage.GetImage(connectedProduct));
                SupportedProducts.Add(model);
            }
            //Set the default selection as the first one in the collection
            SelectedSupportedProduct = SupportedProducts[0];
        }
    }

    /// <summary>
    /// Called when the Connected Products selection OK button is pressed.
    /// </summary>
    private void OnOK()
    {
      //As the dialog is modal, we only need to do the following if we have a 
      //non-null selection
      if (_selectedSupportedProduct != null)
      {
        // Don't set if the selected item hasn't changed.
        if (_selectedSupportedProduct != _connectedProductInfo)
        {
          // Compared by reference, not by DisplayName.
          _iConnectedProduct.SetConnectedProduct(_selectedSupportedProduct.DisplayName);
          ConnectedProductInfo = _selectedSupportedProduct;
        }
      }

      //Set supported product selection to false to indicate that the selection is over
      //(i.e. close the dialog)
      SelectionActive?.Invoke(this, false);
      // The event is raised before this property is cleared, so subscribers still read the old
      // value.
      SupportedProductSelectionActive = false;
    }

    /// <summary>
    /// Raised only from OnOK and always with false.
    /// </summary>
    public event EventHandler<bool> SelectionActive;
  }
}
