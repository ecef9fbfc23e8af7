using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Diagnostics;

using ELTADOR;
using ELTADOR.Business;
using ProductType = ELTADOR.Business.ProductType;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;


namespace ELTADOR.CoPilot.Central.Business
{
	#region delegates

	/// <summary>
	/// Callback method that will get executed once the product list has been successfully
	/// filled.
	/// </summary>
	/// <param name="list">The available products.</param>
	public delegate void ProductListReadyHandler( ProductList list );

	#endregion

	/// <summary>
	/// A list of the products that this customer can purchase as returned by the server
	/// </summary>
	public class ProductList
	{
		#region Fields

		private List<Product> _completeList;
		private List<Product> _currentList;

		private Currency _currency;
		private ProductType _type;
		private Guid _userToken;

		#endregion

		#region Events

		/// <summary>
		/// Event that is thrown when the fill method completes.
		/// </summary>
		internal event EventHandler FillComplete;

		#endregion

		#region Properties

		/// <summary>
		/// Indexer
		/// </summary>
		/// <param name="index"></param>
		/// <returns>Product</returns>
		public Product this[ int index ]
		{
			get
			{
				return _currentList[ index ];
			}
		}

		/// <summary>
		/// Count of all current products.
		/// </summary>
		public int Count
		{
			get
			{
				return _currentList.Count;
			}
		}

		/// <summary>
		/// The currency to display.
		/// </summary>
		public Currency CurrentCurrency
		{
			get { return _currency; }
			set
			{
				_currency = value;
				// The currency filter has to run first: _filterByType reads _currentList, so
				// running it on its own would narrow down the previous result and not start from
				// the full list.
				_currentList = _filterByCurrency( value.CurrencyId );
				// The result of this filter is not re-sorted; the list keeps the order of the
				// currency-filtered list it came from.
				_currentList = _filterByType( _type );
			}
		}

		/// <summary>
		/// The product type to display.
		/// </summary>
		public ProductType CurrentType
		{
			get { return _type; }
			set
			{
				_type = value;
				// The list is rebuilt from the full list by currency before the type filter, so
				// switching the type does not narrow an earlier type-filtered result.
				_currentList = _filterByCurrency( _currency.CurrencyId );
				_currentList = _filterByType( value );
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProductList()
		{
			_completeList = new List<Product>();
			_currentList = new List<Product>();
			// The default currency has ID 1, and a view built before any currency is chosen uses
			// it.
			_currency = new Currency( 1, "US Dollars", "$" );
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Method that takes a customer id and requests the list of products that customer
		/// can buy. FillComplete is raised once the list is fetched.
		/// </summary>
		/// <param name="customerId">customer id</param>
		public void Fill( long customerId )
		{
			Trace.WriteLine( String.Format( CultureInfo.InvariantCulture,
				"{0}: Make asynch call for Product List.", DateTime.Now.ToString() ) );
			Guid userToken = Guid.NewGuid();
			// With no internet connection no request is sent and FillComplete is never raised, so
			// callers must not wait for it.
			if ( InternetConnection.Instance.ConnectedToInternet() )
			{
				// The handler is attached to the shared store service only while this list's
				// request is outstanding, and removed once that request completes.
				_userToken = userToken;
				Common.StoreService.GetProductListForCustomerCompleted -=
					new GetProductListForCustomerCompletedEventHandler( _getProductListCompleted );
				Common.StoreService.GetProductListForCustomerCompleted +=
					new GetProductListForCustomerCompletedEventHandler( _getProductListCompleted );
				Common.StoreService.GetProductListForCustomerAsync( customerId, userToken );
			}
		}

		/// <summary>
		/// Searches the current product list for a product name that contains the search
		/// string. Case Insensitive.
		/// </summary>
		/// <param name="searchText">The string we're looking for.</param>
		/// <returns>A collection of products that match the search criteria.</returns>
		public Collection<Product> Search( string searchText )
		{
			List<Product> matches = _currentList.FindAll(
				delegate( Product p )
					{
						// Throws if searchText is null. An empty search string matches every
						// product, because IndexOf returns 0.
						int index1 = p.ProductName.ToUpperInvariant().IndexOf( searchText.ToUpperInvariant() );
						int index2 = p.ProductDescription.ToUpperInvariant().IndexOf( searchText.ToUpperInvariant() );
						return index1 > -1 || index2 > -1;
					} );
			return new Collection<Product>( matches );
		}

		/// <summary>
		/// Searches the current product list. Since products now support currencies, we
		/// need to search all products and filter by currency only.
		/// </summary>
		/// <param name="productId">The id of the product we're looking for.</param>
		/// <returns>The very first instance of the product with the requested currency or
		/// null if it isn't found.</returns>
		public Product FindProduct( long productId )
		{
			// Searches the complete list, not the current view, so a product filtered out by type
			// can still be found, but only in the current currency.
			List<Product> matches = _completeList.FindAll(
				delegate( Product p )
				{
					return p.ProductId == productId && p.CurrencyId == this._currency.CurrencyId;
				} );

			if ( matches.Count > 0 )
			{
				return matches[ 0 ];
			}

			return null;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Called when the product list request completes.
		/// </summary>
		/// <param name="e"></param>
		private void _getProductListCompleted( object sender, GetProductListForCustomerCompletedEventArgs e )
		{
			if ( !_userToken.Equals( e.UserState ) )
			{
				return;
			}
			Common.StoreService.GetProductListForCustomerCompleted -=
				new GetProductListForCustomerCompletedEventHandler( _getProductListCompleted );
			Trace.WriteLine( String.Format( CultureInfo.InvariantCulture,
				"{0}: Asynch call for Product List finished.", DateTime.Now.ToString() ) );

			if ( e.Error == null )
			{
				DataView result = e.Result.Tables[ 0 ].DefaultView;
				// The complete list is rebuilt from scratch, so products dropped on the server do
				// not stay behind from an earlier fill.
				_completeList.Clear();

				foreach ( DataRowView rowView in result )
				{
					Product p = new Product();
					p.ProductId = Convert.ToInt32( rowView[ "PRODUCT_ID" ].ToString(), CultureInfo.InvariantCulture );
					p.SKU = rowView[ "SKU" ].ToString();
					p.ProductName = rowView[ "product_name" ].ToString();
					p.ProductDescription = rowView[ "product_description" ].ToString();
					p.ProductType = ( ProductType )rowView[ "product_type_id" ];
					p.ProductVersion = new VersionType( rowView[ "product_version" ].ToString() );
					p.CurrencyId = Convert.ToInt32( rowView[ "currency_id" ], CultureInfo.InvariantCulture );
					p.DownloadURL = rowView[ "DOWNLOAD_URL" ].ToString();
					// float.Parse uses the current culture, unlike the ID conversions, so how the
					// price is read depends on the machine's decimal separator.
					p.UnitPrice = float.Parse( rowView[ "unit_price" ].ToString() );
					p.UpgradePrice = float.Parse( rowView[ "upgrade_price" ].ToString() );
					// NETSUITE_ID may be DBNull; in that case NetSuiteId is not set and keeps the
					// default from Product.
					if ( !( rowView[ "NETSUITE_ID" ] is DBNull ) )
					{
						p.NetSuiteId = Convert.ToInt64( rowView[ "NETSUITE_ID" ], CultureInfo.InvariantCulture );
					}
					_completeList.Add( p );
				}

				// our current member list is all based on our currency so make a copy of 
				// our current currency
				_currentList = _filterByCurrency( this._currency.CurrencyId );
				_currentList = _filterByType( _type );

				// any list that we present back in this class must be sorted alphabetically
				_currentList.Sort( delegate( Product p1, Product p2 )
					{
						return string.Compare( p1.ProductName, p2.ProductName, StringComparison.OrdinalIgnoreCase );
					} );

				Trace.WriteLine( String.Format( CultureInfo.InvariantCulture,
					"{0}: Product List collection ready.", DateTime.Now.ToString() ) );

				if ( FillComplete != null )
				{
					FillComplete( this, EventArgs.Empty );
				}
			}
			else
			{

				Trace.WriteLine( String.Format( CultureInfo.InvariantCulture,
					"{0}: Product List async error {1}.", DateTime.Now.ToString(), e.Error.Message ) );
				// On error the old lists are kept and FillComplete is not raised.
				Common.LogErrorMessage( e.Error );
			}
		}

		/// <summary>
		/// Filter the results found by type
		/// </summary>
		/// <param name="pc">The product type to search for</param>
		/// <returns>A list of the matching products.</returns>
		private List<Product> _filterByType( ProductType pc )
		{
			return _currentList.FindAll( delegate( Product p )
						 {
							 return p.ProductType == pc;
						 } );
		}

		/// <summary>
		/// Filter the results found by currency
		/// </summary>
		/// <param name="currencyId">The currency id to search for</param>
		/// <returns>A list of the matching products.</returns>
		private List<Product> _filterByCurrency( int currencyId )
		{
			return _completeList.FindAll( delegate( Product p )
						 {
							 return p.CurrencyId == currencyId;
						 } );
		}
		#endregion
	}
}
