/*
 * Defines a plain invoice row type and four list types that load sample rows from embedded XML
 * resources. Each static DataSource getter builds an XmlSerializer for its own list type and
 * deserializes a new stream from DataHelper on every read. Repeated reads therefore return
 * separate lists. The XmlRoot attribute lets each list type read a document whose root element is
 * NewDataSet.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
namespace DevExpress.Xpf.DemoBase.DataClasses {
	public class Invoices {
		public string country { get; set; }
		public string city { get; set; }
		public DateTime orderdate { get; set; }
		public decimal unitprice { get; set; }
		public int quantity { get; set; }
	}
	[XmlRoot("NewDataSet")]
	public class CarsData : List<Cars> {
		public static IList DataSource {
			get {
				XmlSerializer serializer = new XmlSerializer(typeof(CarsData));
				return (IList)serializer.Deserialize(DataHelper.GetDataStreamFromResources("Cars.xml", false));
			}
		}
	}
	[XmlRoot("NewDataSet")]
	public class OrdersData : List<Orders> {
		public static List<Orders> DataSource {
			get {
				XmlSerializer serializer = new XmlSerializer(typeof(OrdersData));
				return (List<Orders>)serializer.Deserialize(DataHelper.GetDataStreamFromResources("Orders.xml", false));
			}
		}
	}
	[XmlRoot("NewDataSet")]
	public class EmployeesData : List<Employees> {
		public static IList DataSource {
			get {
				XmlSerializer serializer = new XmlSerializer(typeof(EmployeesData));
				return (IList)serializer.Deserialize(DataHelper.GetDataStreamFromResources("Employees.xml", false));
			}
		}
	}
	[XmlRoot("NewDataSet")]
	public class InvoicesData : List<Invoices> {
		/// <summary>
		/// This getter returns the result as object, so a caller that needs list access has to cast
		/// it to InvoicesData.
		/// </summary>
		public static object DataSource {
			get {
				XmlSerializer serializer = new XmlSerializer(typeof(InvoicesData));
				return serializer.Deserialize(DataHelper.GetDataStreamFromResources("Invoices.xml", false));
			}
		}
	}
}
