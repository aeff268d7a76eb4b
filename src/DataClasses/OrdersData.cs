/*
 * Builds in-memory demo lists of orders and movies and declares plain record types for cars,
 * orders and employees. Each creator's parameterless CreateDataSource passes a default count to
 * the counted overload, which numbers items from 1 and hands each number to a private CreateItem.
 * Every field of an item is derived from its number by modulo arithmetic, so the same count always
 * gives the same rows, apart from dates that move with the current day. The Cars, Orders and
 * Employees types carry only data and nothing in this file fills them.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Xpf.DemoBase.DataClasses {
	public class OrderDataSourceCreator {
		public static List<Order> CreateDataSource() {
			return CreateDataSource(1000);
		}
		/// <summary>
		/// A rowCount of zero or less skips the loop and returns an empty list; otherwise IDs run
		/// from 1 to rowCount.
		/// </summary>
		public static List<Order> CreateDataSource(int rowCount) {
			List<Order> collection = new List<Order>();
			for(int i = 0; i < rowCount; i++) {
				collection.Add(CreateItem(i + 1));
			}
			return collection;
		}
		/// <summary>
		/// Unary minus binds before %, so id 23 gives (-23) % 20 = -3, a date three days ago, Price
		/// 100 + 3 = 103 and Quantity 10 + 8 = 18. Dates stay within the last 19 days, prices
		/// within 100 to 109 and quantities within 10 to 24.
		/// </summary>
		static Order CreateItem(int id) {
			return new Order() {
				ID = id,
				Name = "Name " + id.ToString(),
				OrderDate = DateTime.Today.AddDays(-id % 20),
				Price = 100 + id % 10,
				Quantity = 10 + id % 15,
				Preview = "c:/0.png"
			};
		}
	}
	public class Order {
		public int ID { get; set; }
		public string Name { get; set; }
		public DateTime OrderDate { get; set; }
		public decimal Price { get; set; }
		public int Quantity { get; set; }
		/// <summary>
		/// Computed on every read and never stored, so changing Price or Quantity updates it at
		/// once; the id 23 row gives 103 * 18 = 1854.
		/// </summary>
		public decimal Total { get { return Price * Quantity; } }
		public string Preview { get; set; }
	}
	public class MovieDataSourceCreator {
		public static List<Movie> CreateDataSource() {
			return CreateDataSource(10);
		}
		public static List<Movie> CreateDataSource(int rowCount) {
			List<Movie> collection = new List<Movie>();
			for(int i = 0; i < rowCount; i++) {
				collection.Add(CreateItem(i + 1));
			}
			return collection;
		}
		/// <summary>
		/// Uses the same formulas as the order creator, so a movie and an order with the same id
		/// carry the same values except Preview.
		/// </summary>
		static Movie CreateItem(int id) {
			return new Movie() {
				ID = id,
				Name = "Name " + id.ToString(),
				OrderDate = DateTime.Today.AddDays(-id % 20),
				Price = 100 + id % 10,
				Quantity = 10 + id % 15,
				Preview = "movies/0.wmv"
			};
		}
	}
	public class Movie {
		public int ID { get; set; }
		public string Name { get; set; }
		public DateTime OrderDate { get; set; }
		public decimal Price { get; set; }
		public int Quantity { get; set; }
		public decimal Total { get { return Price * Quantity; } }
		public string Preview { get; set; }
	}
	public class Cars {
		public int ID { get; set; }
		public string Trademark { get; set; }
		public string Model { get; set; }
		public int HP { get; set; }
		public double Liter { get; set; }
		public int Cyl { get; set; }
		public int TransmissSpeedCount { get; set; }
		public string TransmissAutomatic { get; set; }
		public int MPGCity { get; set; }
		public int MPGHighway { get; set; }
		public string Category { get; set; }
		public string Description { get; set; }
		public string Hyperlink { get; set; }
		public byte[] Picture { get; set; }
		public decimal Price { get; set; }
		public DateTime DeliveryDate { get; set; }
		public bool IsInStock { get; set; }
	}
	public class Orders {
		public int OrderID { get; set; }
		public int EmployeeID { get; set; }
		public string CustomerID { get; set; }
		public DateTime OrderDate { get; set; }
		public DateTime RequiredDate { get; set; }
		public DateTime ShippedDate { get; set; }
		public int ShipVia { get; set; }
		public double Freight { get; set; }
		public string ShipName { get; set; }
		public string ShipAddress { get; set; }
		public string ShipCity { get; set; }
		public string ShipPostalCode { get; set; }
		public string ShipCountry { get; set; }
	}
	public class Employees {
		public int EmployeeID { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Title { get; set; }
		public string City { get; set; }
		public DateTime BirthDate { get; set; }
		public DateTime HireDate { get; set; }
	}
}
