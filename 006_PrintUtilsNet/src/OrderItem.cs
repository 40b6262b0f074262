/*
 * Joins a quantity, name and price into one string with a single delimiter character between them.
 * Each getter reads its field back by splitting on that character and taking part 0, 1 or 2, so a
 * string with fewer parts makes the getter throw.
 */
using System;

namespace PrintUtilsNet
{
	public class OrderItem
	{
		private char[] delimitador = {'?'};
		
		public OrderItem(char delimit)
		{
            this.delimitador = new char[] { delimit };
		}

		public String GetItemCantidad(String orderItem)
		{
			String[] orderItemParted = orderItem.Split(this.delimitador);
			return orderItemParted[0];
		}

		public String GetItemName(String orderItem)
		{
			String[] orderItemParted = orderItem.Split(this.delimitador);
			return orderItemParted[1];
		}

		public String GetItemPrice(String orderItem)
		{
			String[] orderItemParted = orderItem.Split(this.delimitador);
			return orderItemParted[2];
		}

		public String GenerateItem(String cantidad, String itemName, String price)
		{
			String s = cantidad + this.delimitador[0] + itemName + this.delimitador[0] + price;
			return s;
		}

	}
}
