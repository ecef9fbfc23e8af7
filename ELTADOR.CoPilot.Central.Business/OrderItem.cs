/*
 * Exposes a store order line (OrderDetails) through read-only product fields and writable price
 * and quantity. Price and quantity write straight into the wrapped object, so anything else
 * holding that object sees the change.
 */
using ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.CoPilot.Central.Business
{
	public class OrderItem
	{
		private OrderDetails _theDetails;

		public long ProductId
		{
			get { return _theDetails.ProductID; }
		}


		public string SKU
		{
			get { return _theDetails.SKU; }
		}


		public string ProductName
		{
			get { return _theDetails.ProductName; }
		}


		public float UnitPrice
		{
			get { return _theDetails.UnitPrice; }
			set { _theDetails.UnitPrice = value; }
		}


		public int Quantity
		{
			get { return _theDetails.Quantity; }
			set { _theDetails.Quantity = value; }
		}


		internal OrderItem(OrderDetails value)
		{
			_theDetails = value;
		}
	}
}
