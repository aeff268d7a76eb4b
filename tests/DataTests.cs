/*
 * Checks the sample data classes: the static DataSource members give the expected row counts and
 * field values, including decimals and dates, and the two creators give rows whose values follow
 * from the row index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpf.DemoBase.DataClasses;
using Xunit;

namespace DevExpress.Xpf.DemoBase.Tests {
	public class DataTests {
		[Fact]
		public void DataSourcesReadRowsFromEmbeddedXml() {
			IList cars = CarsData.DataSource;
			Assert.Equal(3, cars.Count);
			Cars car = (Cars)cars[0];
			Assert.Equal(41250.50m, car.Price);
			Assert.Equal(new DateTime(2010, 3, 15), car.DeliveryDate);
			Assert.False(((Cars)cars[1]).IsInStock);

			List<Orders> orders = OrdersData.DataSource;
			Assert.Equal(3, orders.Count);
			Assert.Equal("Hilltop Traders", orders[1].ShipName);
			Assert.Equal(65.83, orders[2].Freight);

			IList employees = EmployeesData.DataSource;
			Assert.Equal(4, employees.Count);
			Employees employee = (Employees)employees[2];
			Assert.Equal("Chen", employee.LastName);
			Assert.Equal(new DateTime(2006, 1, 9), employee.HireDate);

			InvoicesData invoices = Assert.IsType<InvoicesData>(InvoicesData.DataSource);
			Assert.Equal(3, invoices.Count);
			Assert.Equal(9.75m, invoices[1].unitprice);
			Assert.Equal("Lakeview", invoices[2].city);
		}

		[Fact]
		public void CreatorsGiveDocumentedValues() {
			// Row index 22 holds ID 23, so IDs start at 1; the order date is compared against
			// DateTime.Today at the time the test runs.
			List<Order> orders = OrderDataSourceCreator.CreateDataSource();
			Assert.Equal(1000, orders.Count);
			Order order = orders[22];
			Assert.Equal(23, order.ID);
			Assert.Equal(103m, order.Price);
			Assert.Equal(18, order.Quantity);
			Assert.Equal(DateTime.Today.AddDays(-3), order.OrderDate);

			Assert.Equal(10, MovieDataSourceCreator.CreateDataSource().Count);
			// With a count of 23, row 22 carries the same price, quantity and date as order 22.
			Movie movie = MovieDataSourceCreator.CreateDataSource(23)[22];
			Assert.Equal(103m, movie.Price);
			Assert.Equal(18, movie.Quantity);
			Assert.Equal(DateTime.Today.AddDays(-3), movie.OrderDate);
		}
	}
}
