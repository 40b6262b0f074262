/*
 * Joins a total's name and amount with one delimiter character and splits them back, the name from
 * part 0 and the amount from part 1. A name containing the delimiter shifts the amount.
 */
using System;

namespace PrintUtilsNet
{
	public class OrderTotal
	{
        private char[] delimitador = { '?' }; 
		
		public OrderTotal(char delimit)
		{
            this.delimitador = new char[] { delimit };
		}
		
		public String GetTotalName(String totalItem)
		{
			String[] totalItemParted = totalItem.Split(this.delimitador);
			return totalItemParted[0];
		}

		public String GetTotalCantidad(String totalItem)
		{
			String[] totalItemParted = totalItem.Split(this.delimitador);
			return totalItemParted[1];
		}

		public String GenerateTotal(String totalName, String price)
		{
			String s = totalName + this.delimitador[0] + price;
			return s;
		}
	}
}
