/*
 * Builds a table of fare multiples for groups of 1 to 22 people and rebuilds it whenever the fare
 * entry's text parses as a number. When not every ad has been purchased, the constructor also sets
 * the bindable ad unit id.
 */
using System;
using System.Collections.Generic;
using FrontSeat.Models;
using FrontSeat.Core.Storage.Local;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FrontSeat.Helper;

namespace FrontSeat.Views.Home
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TimesTableView : ContentPage
	{

		string id;
		public string UnitID
		{
			get { return id; }
			set
			{
				this.id = value;
				// Raising the change notification lets bindings on UnitID pick up the new id.
				OnPropertyChanged("UnitID");
			}
		}

		public void UpdateAds()
		{
			if (!AppSettings.AllAdsPurchased)
			{
				Debug.Print("Changing the property");
				UnitID = Common.TimesTableUnitId;
			}
		}

		public TimesTableView()
		{
			InitializeComponent();
			FillTable(0);
			UpdateAds();
		}

		private void FareEntry_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				// Text that fails to convert throws here and the exception is swallowed, so the
				// table keeps its previous values.
				double fare = Convert.ToDouble(e.NewTextValue);
				FillTable(fare);
			}
			catch
			{

			}
		}

		void FillTable(double price)
		{
			var table = new List<TableModel>();
			// Each row is people times price, so a price of 2.5 gives 7.5 for 3 people.
			for (int i = 1; i <= 22; i++)
			{
				var model = new TableModel
				{
					People = i,
					Value = i * price
				};
				table.Add(model);
			}
			TableList.ItemsSource = null;
			TableList.ItemsSource = table;
		}
	}
}
