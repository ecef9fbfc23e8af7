/*
 * Coordinates the product list, the current order and the downloadable map list behind the store's
 * event handlers. Handlers receive requests as events, change the product list or the order, and
 * answer through CartUpdated, OrderUpdated, ProductListReady and the validation and submit events.
 * Most handlers use _myOrder directly, so Initialize or CreateNewCart has to run before them.
 * Map-set results reach the map list through the service completion event subscribed in the
 * constructor.
 */
using System;
using System.Text;
using System.Diagnostics;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business
{
	public class StoreManager
	{
		private ProductList _list;
		private Order _myOrder;
		private DownloadableMapList _mapList;			
		/// <summary>
		/// -1 means no customer's products have been loaded yet; ProductListRequested refills the
		/// list only when the incoming id differs from this one.
		/// </summary>
		private long _customerId = -1;
		
		public ProductList ProductList
		{
			get { 
			
				if (_list == null)
				{
					_list = new ProductList();
					_list.Fill(_customerId);
				}
				
				return _list;
			}
		}

		/// <summary>
		/// Reads _list directly rather than through the ProductList property.
		/// </summary>
		public Currency CurrentCurrency
		{
			get { return _list.CurrentCurrency; }
		}

		public Order MyOrder
		{
			get { return _myOrder; }
			set { _myOrder = value; }
		}

		public int OrderItemsCount
		{
			get { return _myOrder.ProductCount; }
		}
		
		public StoreManager()
		{
			_list = new ProductList();			
			_mapList = new DownloadableMapList();
		
			_list.CurrentType = ProductType.MapData;
			
			// Results of GetMapSetsAsync, which MapListRequested starts, are delivered to the map
			// list's Fill method.
			Common.StoreService.GetMapSetsCompleted += _mapList.Fill;
		}

		public void Initialize(long customerId)
		{
			_customerId = customerId;
			_list.Fill(customerId);
			// A fresh cart replaces any existing order.
			CreateNewCart();
		}

		public void ChangeContentType(object sender, ChangeProductListEventArgs newType)
		{
			ProductList.CurrentType = newType.ProductType;
			if (ProductListReady != null)
			{
				ProductListReady(_list);	
			}
		}

		public void ChangeCurrency(object sender, ChangeCurrencyEventArgs e)
		{
			_list.CurrentCurrency = e.NewCurrency;        
            if (_myOrder != null && _myOrder.ProductCount > 0)
			{           
				_myOrder.Currency = e.NewCurrency;
				
				// The line count is captured once, and each pass takes the line at index 0. That
				// line is removed, re-added from the product with the same id in the new
				// currency's list, and given back its saved quantity. Because re-added lines go to
				// the end, the cart rotates back to its original order. For example, [A×2, B×1]
				// becomes [B×1, A×2] after the first pass and [A×2, B×1] after the second.
				for (int i = _myOrder.ProductCount, counter = 0; counter < i; counter++)
				{ 
				    OrderItem item = _myOrder[0];
					// The quantity is saved first because RemoveOrderItem sets the item's quantity
					// to 0.
					int quantity = item.Quantity;
					
					_myOrder.RemoveOrderItem(item);
					
					Product p = _list.FindProduct(item.ProductId);
										
					if(p != null)
					{
						_myOrder.AddProduct(p);
						item.Quantity = quantity;
						_myOrder.UpdateQuantity(item);
					}
					else
					{
						//there is no product in new currency equal to product in this currency 
						//in that case just remove the product
						item.Quantity = 0;
						// The line is already gone, so this call only recomputes totals.
						// CartUpdated fires once for each line that has no match.
						_myOrder.UpdateQuantity(item);
						
						if (CartUpdated != null)
                		{
                    		CartUpdated(this, new CartUpdatedEventArgs(OrderItemsCount));
                		}						
					}					
				}
				
				if (OrderUpdated != null)
				{
					OrderUpdated(_myOrder);		
				}
            }
            
			// The product list is announced after every currency change, whether or not the cart
			// had lines.
			if (ProductListReady != null)
			{
				ProductListReady(_list);
			}
		}
		
		public void ProductListRequested(object sender, RequestProductListEventArgs e)
		{
            if (_customerId != e.CustomerId)
            {
                // For a new customer, the list is announced only after the refill finishes; the
                // same customer gets the current list at once.
                _list.FillComplete += _productListFilled;
                _customerId = e.CustomerId;
                _list.Fill(_customerId);
            }
			else if (ProductListReady != null)
			{
				ProductListReady(_list);
			}
		}
		
		private void _productListFilled(object sender, EventArgs e)
		{
			// The handler detaches itself so that one request produces one announcement.
			_list.FillComplete -= _productListFilled;
			// Assigning the property to itself makes the CurrentType setter run again against the
			// newly filled list.
			_list.CurrentType = _list.CurrentType;
			if (ProductListReady != null)
			{
				ProductListReady(_list);
			}
		}


		public void MapListRequested(object sender, RequestMapListEventArgs e)
		{
			Trace.WriteLine(String.Format("{0}: Make asynch call for Map Set List.", DateTime.Now.ToString()));
			Guid gu = Guid.NewGuid();
			if (InternetConnection.Instance.ConnectedToInternet())
			{				
				// With no connection, no request is made and no answer event follows.
				Common.StoreService.GetMapSetsAsync(-1, e.AccountId, gu);
			}
		}

		public void MapListLicenseCheck(object sender, CoordinatorContentEventArgs e)
		{
			if (e.FootprintAcquired)
			{
				_mapList.RefreshLicenseInfo();
			}
		}
		
		public event MapListReadyEventHandler MapListReadyHandler
		{
			// Subscribers attach straight to the map list's event; this class does not raise it.
			add { _mapList.MapListReady += value; }
			remove { _mapList.MapListReady -= value; }
		}
		
		public void MapDataSelected(object sender, MapDataSelectedEventArgs e)
		{
			_mapList.FindChildren(e.TheData.ID);
		}

		public void GetMapDataSiblings(object sender, MapDataSiblingEventArgs e)
		{
			_mapList.FindChildren(e.ParentId);
		}

		public void PriceCheckRequested(object sender, MapDataSelectedEventArgs e)
		{
			_mapList.ChangeCurrency(e.TheData.ID);
		}

		public event EventHandler<MapDataSelectedEventArgs> MapSetRefresh
		{
			add { _mapList.MapSetRefresh += value; }
			remove { _mapList.MapSetRefresh -= value; }
		}

		/// <summary>
		/// This is a synchronous call with no connection check. It returns null unless the data has
		/// at least one version.
		/// </summary>
		public MapSet GetBaseFile(String region, String email)
		{
			MapSet ms = null;
			ELTADORStore.DownloadableMapData md = Common.StoreService.GetBaseFile(region, email);
			if (md != null && md.Versions != null && md.Versions.Length > 0)
			{				
				ms = new MapSet(md);
			}

			return ms;
		}

        public void CreateNewCart()
        {
            _myOrder = new Order();
            _myOrder.CreateCart();
        }

        public void CartClosed(object sender, CartCloseEventArgs e)
        {
            // A checkout that was not canceled starts a new cart in the current currency; the item
            // count is reported either way.
            if (!e.Canceled)
            {
                CreateNewCart();
                _myOrder.Currency = _list.CurrentCurrency;
            }

            if (CartUpdated != null)
            {
                CartUpdated(this, new CartUpdatedEventArgs(OrderItemsCount));
            }
        }

        public void OrderInformationRequested(object sender, EventArgs e)
        {
            // The currency is reapplied before totals are computed, so the order's CurrencyID
            // matches the product list.
            _myOrder.Currency = CurrentCurrency;
            _myOrder.UpdateOrderTotals();
            if (OrderUpdated != null)
            {
                OrderUpdated(_myOrder);
            }
        }

		public void AddItemToCart(object sender, AddToCartEventArgs e)
		{
			_myOrder.AddProduct(e.Product);
			_myOrder.AddMapSet(e.MapSetId);
			if (CartUpdated != null)
			{
				CartUpdated(this, new CartUpdatedEventArgs(OrderItemsCount));
			}
		}

        public void UpdateOrder(object sender, UpdateOrderItemsEventArgs orderItems)
        {
            _myOrder.Currency = CurrentCurrency;
            foreach (OrderItem item in orderItems.Items)
            {
                // Items with a quantity of 0 are removed from the order.
                _myOrder.UpdateQuantity(item);
            }

            if (OrderUpdated != null)
            {
                OrderUpdated(_myOrder);
            }

            if (CartUpdated != null)
            {
                CartUpdated(this, new CartUpdatedEventArgs(OrderItemsCount));
            }
        }

        public void AddressChosenForOrder(object sender, AddressSelectedEventArgs e)
        {
            _myOrder.BillingAddress = e.Address;
            // When connected, CalculateTaxRate also recomputes totals, so listeners receive the
            // taxed order.
            _myOrder.CalculateTaxRate();
            if (OrderUpdated != null)
            {
                OrderUpdated(_myOrder);
            }
        }

        public void ValidateCreditCard(object sender, ValidateCreditCardEventArgs e)
        {
            CreditCardInfo cc = _setUpCreditCard(e.CreditCard);
            ReturnObject ret = cc.Validate();
            if (ret.Success)
            {
                _myOrder.CreditCard = cc;
                // Card data is stored on the order only after validation succeeds. Orders for the
                // "CoPilot Europe" division are also marked Placed at this point.
                if (cc.ELTADORDivision == "CoPilot Europe")
                {
                    _myOrder.Status = ELTADORStore.OrderStatus.Placed;
                }
            }
            else
            {
                // On failure, the message is treated as a resource key and replaced by its text in
                // the current UI culture.
                ret.Message = GlobalResources.ResourceManager.GetString(ret.Message, System.Threading.Thread.CurrentThread.CurrentUICulture);
            }

            if (CreditCardValidationComplete != null)
            {
                CreditCardValidationComplete(this, new CreditCardValidationCompletedEventArgs(ret.Success, ret.Message));
            }
        }

        public void ValidateMaestroCard(object sender, ValidateCreditCardEventArgs e)
        {
            CreditCardInfo cc = _setUpCreditCard(e.CreditCard);
            // No card data is stored on the order here; the Centinel result and its
            // ContinueAllowed flag go to listeners.
            CentinelReturn ret = cc.CentinelVerify();

            if (CentinelValidationComplete != null)
            {
                CentinelValidationComplete(this, new CentinelVerificationCompleteEventArgs(ret.ContinueAllowed, ret));
            }
        }

        /// <summary>
        /// Fills the given card object in place and returns it. It sets a description of SKUs
        /// separated by newlines, such as "A1\nB2" (empty for an empty cart), along with the
        /// currency id and the current grand total and tax.
        /// </summary>
        private CreditCardInfo _setUpCreditCard(CreditCardInfo ccInfo)
        {
            StringBuilder description = new StringBuilder(256);
            for (int i = 0; i < _myOrder.ProductCount; i++)
            {
                if (description.Length <= 0)
                {
                    description.Append(_myOrder[i].SKU);
                }
                else
                {
                    description.Append("\n" + _myOrder[i].SKU);
                }
            }
            ccInfo.OrderDescription = description.ToString();
            ccInfo.CurrencyCodeId = _myOrder.Currency.CurrencyId;
            ccInfo.Amount = _myOrder.GrandTotal;
            ccInfo.TaxAmount = _myOrder.TaxAmount;
            return ccInfo;
        }

        public void SubmitOrder(object sender, EventArgs e)
        {
            ReturnObject ret = _myOrder.PlaceOrder();

            if (OrderSubmitCompleted != null)
            {
                // The salt is the one set by a successful PlaceOrder; after a failure, it is
                // whatever value the order already held.
                OrderSubmitCompleted(this, new OrderSubmitCompletedEventArgs(ret.Success, ret.Message, _myOrder.OrderSalt));
            }
        }

		public event EventHandler<CartUpdatedEventArgs> CartUpdated;
		public event OrderUpdatedEventHandler OrderUpdated;
		public event EventHandler<CreditCardValidationCompletedEventArgs> CreditCardValidationComplete;
		public event EventHandler<CentinelVerificationCompleteEventArgs> CentinelValidationComplete;
		public event EventHandler<OrderSubmitCompletedEventArgs> OrderSubmitCompleted;
				
		/// <summary>
		/// This is a public delegate field, not an event, so outside code can assign or invoke it.
		/// </summary>
		public ProductListReadyHandler ProductListReady;		
		
	}
	
}
