/*
 * Implements IBizLayer with no behaviour: reads and new items return null, and save and delete do
 * nothing.
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
	public class BLReceiving : IBizLayer
	{
		public BLReceiving()
		{}

		public object GetData()
		{
			try
			{
				return null ;
			}
			catch
			{
				throw ;
			}
		}

		public void SaveData(object obj)
		{
		}

		public void DelData(object obj)
		{
		}

		public object NewItem()
		{
			try
			{
				return null ;
			}
			catch
			{
				throw ;
			}
		}
	}
}
