/*
 * Presents a store product record through properties that read and write the wrapped record,
 * trimming strings as they are set. CurrencyId and ProductVersion are held only here.
 * FillProductDetails replaces the record with the service's copy when online.
 */
using System;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business
{
	public class Product
	{
		private ELTADOR.CoPilot.Central.Business.ELTADORStore.Product _product;
		private int _currencyID;
		private VersionType _productVersion;

		public long ProductId
		{
			get { return _product.ProductID; }
			set { _product.ProductID = value;  }
		}

		public long NetSuiteId
		{
			get { return _product.NetsuiteID; }
			set { _product.NetsuiteID = value; }			
		}

		public string SKU
		{
			get { return _product.SKU; }
			set { _product.SKU = value.Trim();}
		}

		public ProductType ProductType
		{
			// ProductTypeID is cast directly, so an ID with no matching ProductType member yields
			// an unnamed enum value.
			get { return (ProductType)_product.ProductTypeID; }
			set { _product.ProductTypeID = (int)value;  }
		}

		public string ProductName
		{
			get { return _product.Name; }
			set { _product.Name = value.Trim();  }
		}

		public string ProductDescription
		{
			get { return _product.Description; }
			set { _product.Description  = value.Trim();  }
		}

		public string DownloadURL
		{
			get { return _product.DownloadURL; }
			set { _product.DownloadURL = value.Trim();}
		}

		public float UnitPrice
		{
			get { return _product.Price; }
			set { _product.Price = value;  }
		}

		public int CurrencyId
		{
			get { return _currencyID; }
			set { _currencyID = value;  }
		}

		public bool PhysicalProduct
		{
			get { return _product.IsPhysicalShip; }
			set { _product.IsPhysicalShip = value;  }
		}

		public VersionType ProductVersion
		{
			get { return _productVersion; }
			set { _productVersion = value; }
		}

		public float UpgradePrice
		{
			get { return _product.UpgradePrice; }
			set { _product.UpgradePrice = value;  }
		}

		public Product()
		{
			_product = new ELTADOR.CoPilot.Central.Business.ELTADORStore.Product();
			// A new product starts with ProductID -1 until FillProductDetails replaces the record.
			_product.ProductID = -1;
		}

		public void FillProductDetails(long productId, long accountId, long currencyId)
		{
			// When offline the existing record, possibly the one from the constructor, is kept.
			// The currencyId argument does not change CurrencyId.
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				_product = Common.StoreService.GetProductDetailsByIdAndAccount(productId, accountId, currencyId);
			}
		}
	}
}
