/*
 * Wraps a store-service order record and keeps its lines, currency, card details and totals
 * consistent as the cart changes. Line changes go through AddProduct or UpdateQuantity, which
 * rebuild the OrderDetails array and then call UpdateOrderTotals. CalculateTaxRate fetches a rate
 * before it recomputes totals. PlaceOrder fills in address and customer data, sends the record to
 * the service, and stores the returned id and salt.
 */
using System;
using System.Globalization;
using System.Net;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.CoPilot.Central.Business
{
	[Serializable]
	public class Order
	{
		private ELTADORStore.Order _myOrder;
		private CreditCardInfo _ccInfo;
		private Address _billingAddress;
		private Currency _currentCurrency;
		
	    public long OrderId
	    {
	        get { return _myOrder.OrderID; }
	    }

		public int ProductCount
    	{
        	// The count is the number of distinct lines, not the sum of their quantities.
        	get { return _myOrder.OrderDetails.GetLength(0); }
    	}

    	public OrderItem this[int index]
    	{
        	get
        	{
            	OrderItem newItem = new OrderItem(_myOrder.OrderDetails[index]);
            	return newItem;
        	}
    	}		
		
		internal OrderStatus Status
		{
			get { return _myOrder.OrderStatus; }
			set { _myOrder.OrderStatus = value; }
		}
		
		public Address BillingAddress
		{
            get { return _billingAddress; }
		    set { _billingAddress = value;  }
		}
		
		public Currency Currency
		{
		    get { return _currentCurrency; }
		    set 
		    { 
		        _currentCurrency = value;
		        _myOrder.CurrencyID = _currentCurrency.CurrencyId;
		    }
		}

		public CreditCardInfo CreditCard
		{
			get { return _ccInfo; }
			set
			{
				_ccInfo = value;
				_myOrder.CreditCardExpirationDate = _ccInfo.ExpirationDate;
				_myOrder.NameOnCreditCard = _ccInfo.CustomerName;
				_myOrder.CreditCardNumber = _ccInfo.CardNumber;
				// CardType holds digits and is parsed with the invariant culture; non-numeric text
				// throws a FormatException.
				_myOrder.CardType = int.Parse(_ccInfo.CardType, CultureInfo.InvariantCulture);
				_myOrder.SecurityCode = _ccInfo.CVV.ToString(CultureInfo.InvariantCulture);
				_myOrder.VerisignID = _ccInfo.CreditValidationResult;
				_myOrder.VerisignReturnCode = _ccInfo.ReturnCode;
			}
		}

		public float Subtotal
		{
			get { return _myOrder.SubTotal; }
		}

		public float TaxAmount
		{
			get { return _myOrder.TaxAmount; }
		}

		public float GrandTotal
		{
			get { return _myOrder.OrderTotal; }
		}
		
		public string MapSetIds
		{
			get { return _myOrder.MapSetIds; }
		}

	    public string OrderSalt
	    {
	        get { return _myOrder.OrderSalt; }
	    }
		
		public Order()
		{
			_createNewOrder();		
		}

		public void GetOrder(string orderSalt)
		{
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				_myOrder = Common.StoreService.GetOrderDetailsBySalt(orderSalt);
			    _myOrder.OrderSalt = orderSalt;
			}
		}

		public bool CreateCart()
		{
			_createNewOrder();
			_myOrder.OrderStatus = OrderStatus.Cart;
			return true;
		}

		public ReturnObject PlaceOrder()
		{			
			_myOrder.AuthorizedDate = DateTime.Now;
			_myOrder.AuthorizingDate = DateTime.Now;			
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				// A TaxRateID below 1 means no rate has been fetched yet, so tax is calculated
				// before saving. This requires BillingAddress to be set.
				if (_myOrder.TaxRateID < 1)
					CalculateTaxRate();
				// An address whose id is still -1 is saved before it is attached to the order.
				if (_billingAddress.AddressId == -1)
					_billingAddress.Save();
				_myOrder.BillingAddress = _billingAddress.WebStoreAddress;
				// The billing address is also sent as the shipping address.
				_myOrder.ShippingAddress = _billingAddress.WebStoreAddress;
				if (_myOrder.CustomerID == -1)
					_myOrder.CustomerID = _billingAddress.CustomerId;
				ELTADORStore.WriteResponse wr = Common.StoreService.SaveOrder(_myOrder);
				if (wr.Success)
				{
					_myOrder.OrderID = wr.InternalID;
				    // On success, the response's ErrorMessage field is stored as the order salt,
				    // which SubmitOrder reports and GetOrder can look up.
				    _myOrder.OrderSalt = wr.ErrorMessage;
				}
				else
				{
					Common.LogMessage("ORDER: " + wr.ErrorMessage);
				}
				return new ReturnObject(wr.Success, wr.ErrorMessage);
			}			
			// When offline, nothing is sent and the result is a failure with an empty message.
			return new ReturnObject(false, String.Empty);
		}

		public void CalculateTaxRate()
		{
			if (_billingAddress != null && InternetConnection.Instance.ConnectedToInternet())
			{
				int rateId;
				float rate;
				// North American accounts are taxed by city and state, and others by city and
				// country; the service's return value decides whether shipping is taxed.
				if (Common.IsNorthAmericanAccount(_billingAddress.Country))
				{
					_myOrder.TaxShipping = Common.StoreService.SetTaxRates(_myOrder.CustomerID, _billingAddress.City, _billingAddress.State, out rateId, out rate);
				}
				else
				{
					_myOrder.TaxShipping = Common.StoreService.SetTaxRates(_myOrder.CustomerID, _billingAddress.City, _billingAddress.Country, out rateId, out rate);
				}
				_myOrder.TaxRateID = rateId;
				_myOrder.TaxRate = rate;
				UpdateOrderTotals();
			}
		}

		/// <summary>
		/// Recomputes subtotal, tax and total from the lines. For example, on a North American
		/// account, lines of 2 × 40 and 1 × 20 give a subtotal of 100; with shipping 10, rate 8 and
		/// TaxShipping set, tax is 110 × 0.08 = 8.8 and the total is 118.8.
		/// </summary>
		public void UpdateOrderTotals()
		{
			float newSubTotal = 0.0f;
			foreach (OrderDetails item in _myOrder.OrderDetails)
			{
				newSubTotal += (item.UnitPrice*item.Quantity);
			}
			_myOrder.SubTotal = newSubTotal;
			if (_myOrder.TaxShipping)
			{
				_myOrder.TaxAmount = (_myOrder.SubTotal+_myOrder.ShippingCost)*(_myOrder.TaxRate/100.0f);
			}
			else 
			{
				_myOrder.TaxAmount = _myOrder.SubTotal*(_myOrder.TaxRate/100.0f);
			}
			// Without a billing address, the string "United States" is used for the regional
			// check.
			string country = "United States";
			if(_billingAddress!=null)
			{
			    country=_billingAddress.Country;
			}

			if (Common.IsNorthAmericanAccount(country))
			{
				_myOrder.OrderTotal = (float)Math.Round(_myOrder.SubTotal + _myOrder.TaxAmount + _myOrder.ShippingCost, 2);
			}
			else
			{
				// Outside North America, prices are treated as tax-inclusive: the total is
				// subtotal plus shipping, and the tax is carved out of the subtotal, overwriting
				// the tax computed above. For example, with subtotal 100, no shipping and rate 20,
				// the total is 100, adj = 1 − 20/120 ≈ 0.8333, the subtotal becomes 83.33 and the
				// tax becomes 83.33 × 0.2 ≈ 16.67.
				_myOrder.OrderTotal = (float)Math.Round(_myOrder.SubTotal + _myOrder.ShippingCost, 2);
				float adj = (1.0f - (_myOrder.TaxRate / (100.0f + _myOrder.TaxRate)));
				_myOrder.SubTotal = (float)Math.Round(_myOrder.SubTotal * adj, 2);
				_myOrder.TaxAmount = (float)Math.Round(_myOrder.SubTotal * (_myOrder.TaxRate / 100.0f), 2);
			}			
		}

		public void AddProduct(Product productToAdd)
		{
			if (productToAdd == null)
				return;
				
			bool isNewProduct = _myOrder.OrderDetails.Length == 0;
			int itemIndex = -1;
			if (!isNewProduct)
			{
				itemIndex = _skuPosition(productToAdd.SKU);
				// Adding a SKU that is already present leaves its quantity unchanged; only the
				// totals are recomputed.
				isNewProduct = itemIndex < 0;
			}
			if (isNewProduct)
			{
				OrderDetails newItem = new OrderDetails();
				newItem.ProductID = productToAdd.ProductId;
				newItem.SKU = productToAdd.SKU;
				newItem.Quantity = 1;
				newItem.UnitPrice = productToAdd.UnitPrice;
				newItem.ProductName = productToAdd.ProductName;
				newItem.PhysicalProduct = productToAdd.PhysicalProduct;
				// Arrays are fixed-size, so the code makes a copy one slot longer and puts the new
				// line in its last slot.
				OrderDetails[] newDetailsArray = new OrderDetails[_myOrder.OrderDetails.Length + 1];
				_myOrder.OrderDetails.CopyTo(newDetailsArray, 0);
				newDetailsArray[newDetailsArray.GetUpperBound(0)] = newItem;
				_myOrder.OrderDetails = newDetailsArray;
			}
			UpdateOrderTotals();
		}
		
		public void AddMapSet(long mapSetId)
		{
			// An id of -1 is ignored. Other ids are appended as text like "12, 40", with no check
			// for duplicates.
			if (mapSetId != -1)
			{
				if (String.IsNullOrEmpty(_myOrder.MapSetIds))
				{
					_myOrder.MapSetIds = mapSetId.ToString();
				}
				else
				{
					_myOrder.MapSetIds = string.Format("{0}, {1}", _myOrder.MapSetIds, mapSetId.ToString());
				}
			}
		}

		public void UpdateQuantity(OrderItem item)
		{
			// Lines are matched by SKU using case-sensitive ordinal equality on the first match.
			// An unknown SKU changes nothing, but totals are still recomputed.
			int index = _skuPosition(item.SKU);
			if (index > -1)
			{
				if (item.Quantity == 0)
				{
					// A quantity of 0 removes the line by copying every other line into an array
					// one slot shorter.
					OrderDetails[] newDetailsArray = new OrderDetails[_myOrder.OrderDetails.Length - 1];
					int newI = 0;
					for(int i = 0; i < _myOrder.OrderDetails.Length; i++)
					{
						if (i != index)
						{
							newDetailsArray[newI++] = _myOrder.OrderDetails[i];	
						}
					}
					_myOrder.OrderDetails = newDetailsArray;
				}
				else
				{
					_myOrder.OrderDetails[index].Quantity = item.Quantity;
				}
			}
			UpdateOrderTotals();
		}

		public void RemoveOrderItem(OrderItem item)
		{
			// This sets the caller's item quantity to 0 as a side effect, then reuses the removal
			// path in UpdateQuantity.
			item.Quantity = 0;
			UpdateQuantity(item);												
		}			

		private int _skuPosition(string SKU)
		{
			int itemLocation = -1;
			for (int i = 0; i < _myOrder.OrderDetails.Length; i++)
			{
				OrderDetails item = _myOrder.OrderDetails[i];
				if (item.SKU == SKU)
				{
					itemLocation = i;
					break;
				}
			}
			return itemLocation;
		}

		private void _createNewOrder()
		{
			_myOrder = new ELTADORStore.Order();
			// Ids of -1 mark the order and customer as unknown to the service; PlaceOrder later
			// replaces the customer id with the one from the billing address.
			_myOrder.OrderID = -1;
			_myOrder.CustomerID = -1;
			_myOrder.OrderDetails = new OrderDetails[0];
			_currentCurrency = new Currency(1, "US Dollars", "$");			
			_myOrder.CurrencyID = 1;
			_myOrder.ShippingMethodID = 13; //hard coded, it stands for Digital Download
            _myOrder.NetSuiteShippingMethodID = 17;
			// Records the first address that the local host name resolves to, which may be IPv4 or
			// IPv6.
			IPAddress[] ips = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
			_myOrder.IPAddress = ips[0].ToString();
			ips = null;
		}

	}
}
